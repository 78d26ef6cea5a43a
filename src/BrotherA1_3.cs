/*
 * A click hides the sprite and shows brotherB, then raises game over after 0.7 s. Recover restores
 * the sprite and hides brotherB 1.2 s later, 1.9 s after the click.
 */
using UnityEngine;

public class BrotherA1_3 : Item
{
    [SerializeField]
    private GameObject brotherB;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("BrotherA1_3: OnItemClicked");
        LTSeq seq = LeanTween.sequence();
        seq.append(delegate ()
        {
            GetComponent<SpriteRenderer>().enabled = false;
            brotherB.SetActive(true);
        });
        seq.append(0.7f);
        seq.append(delegate ()
        {
            Main.Instance.GameOver();
            Invoke("Recover", 1.2f);
        });
    }

    private void Recover()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        brotherB.SetActive(false);
    }
}
