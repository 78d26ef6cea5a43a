/*
 * Clicking makes the razor clickable and, if ItemManager accepts this item, fades it out and
 * deactivates it; its follow-up action slides the brother in and ends in game over.
 */
using UnityEngine;

public class CagoFront : Item
{
    [SerializeField]
    private GameObject razor;
    [SerializeField]
    private GameObject brother;

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        // This runs before GetItem, so the razor's collider is enabled even when GetItem returns
        // false.
        razor.GetComponent<BoxCollider2D>().enabled = true;
        if (ItemManager.instance.GetItem(this))
        {
            LeanTween.alpha(this.gameObject, 0.0f, 0.5f).setOnComplete(() => {
                this.gameObject.SetActive(false);
            });
        }
    }

    public override void NextOwnAction()
    {
        // Timeline: brother snaps to x -2.57, is shown, slides to -4.68 over 0.5s, game over at
        // 0.6s, brother hidden at 1.6s.
        LTSeq seq = LeanTween.sequence();
        seq.append(LeanTween.moveLocalX(brother, -2.57f, 0.0f));
        seq.append(() => 
        {
            brother.SetActive(true);
        });
        seq.append(LeanTween.moveLocalX(brother, -4.68f, 0.5f));
        seq.append(0.1f);
        seq.append(() => 
        {
            Main.Instance.GameOver();
        });
        seq.append(1.0f);
        seq.append(() => 
        {
            brother.SetActive(false);
        });
    }   
}
