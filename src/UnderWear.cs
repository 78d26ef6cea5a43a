/*
 * Picking up the underwear also makes the razor clickable. Its NextOwnAction plays a scene in
 * which brother slides in, game over fires, and he is hidden again.
 */
using UnityEngine;

public class UnderWear : Item
{
    [SerializeField]
    private GameObject razor;
    [SerializeField]
    private GameObject brother;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        // The razor is unlocked even if the pickup below fails.
        razor.GetComponent<BoxCollider2D>().enabled = true;

        // The fade and deactivation happen only when ItemManager accepts the item.
        if (ItemManager.instance.GetItem(this, false))
        {
            LeanTween.alpha(gameObject, 0.0f, 0.5f).setOnComplete(() => {
                gameObject.SetActive(false);
            });
        }
    }

    public override void NextOwnAction()
    {
        LTSeq sequence = LeanTween.sequence();
        // Timeline: snap to x = -2.57, show, slide to -4.68 over 0.5 s, wait 0.1 s, game over,
        // then hide brother 1 s later.
        sequence.append(LeanTween.moveLocalX(brother, -2.57f, 0.0f));
        sequence.append(() => {
            brother.SetActive(true);
        });
        sequence.append(LeanTween.moveLocalX(brother, -4.68f, 0.5f));
        sequence.append(0.1f);
        sequence.append(() => {
            Main.Instance.GameOver();
        });
        sequence.append(1.0f);
        sequence.append(() => {
            brother.SetActive(false);
        });
    }
}
