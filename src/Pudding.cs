/*
 * On click it fades out over 0.5 s and is collected. When any item is used on it, it hides its
 * sprite and shows microwaveC. After 0.7 s it triggers game over, and 1.2 s later Recover restores
 * the sprite and hides microwaveC.
 */
using UnityEngine;

public class Pudding : Item
{

    [SerializeField]
    private GameObject microwaveC;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("Pudding: OnItemClicked");
        LeanTween.alpha(gameObject, 0.0f, 0.5f);
        ItemManager.instance.GetItem (this);
    }

    public override void NextAction(Item item) {
        var seqence = LeanTween.sequence (true);
        seqence.append (() => {
            GetComponent<SpriteRenderer>().enabled = false;
            microwaveC.SetActive(true);
        });
        seqence.append (0.7f);
        seqence.append (() => {
            Main.Instance.GameOver();
            Invoke("Recover", 1.2f);
        });
    }

    /// <summary>
    /// Called by name through Invoke; it undoes the changes NextAction made.
    /// </summary>
    private void Recover()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        microwaveC.SetActive(false);
    }

}
