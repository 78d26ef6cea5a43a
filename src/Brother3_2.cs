/*
 * A click counts only while codeA is active and its sprite is enabled. In that case the sprite is
 * swapped for brotherB, game over follows 0.5 s later, and Recover restores the sprite 1.2 s after
 * that.
 */
using UnityEngine;

public class Brother3_2 : Item
{
    [SerializeField]
    private GameObject brotherC;
    [SerializeField]
    private GameObject codeA;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        // Both checks are needed: if codeA is active but its renderer is off, the click is
        // ignored.
        if (codeA.active && codeA.GetComponent<SpriteRenderer>().enabled)
        {
            GameOver();
        }
    }

    private void GameOver()
    {
        LTSeq seq = LeanTween.sequence();
        seq.append(delegate ()
        {
            GetComponent<SpriteRenderer>().enabled = false;
            transform.Find("brotherB").gameObject.SetActive(true);
        });
        seq.append(0.5f);
        seq.append(delegate ()
        {
            Main.Instance.GameOver();
            Invoke("Recover", 1.2f);
        });
    }

    private void Recover()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        transform.Find("brotherB").gameObject.SetActive(false);
    }
}
