/*
 * A click plays a timed failure: brotherB replaces the sprite at once, game over is raised at 0.5
 * s, and the sprite returns at 2.0 s. GameOverAnimation shows the same brotherB pose through
 * HideSprite(true), but it raises no game over and schedules no restore.
 */
using UnityEngine;

public class BrotherA3_5 : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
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
        });
        seq.append(1.5f);
        seq.append(delegate ()
        {
            GetComponent<SpriteRenderer>().enabled = true;
            transform.Find("brotherB").gameObject.SetActive(false);
        });
        
    }
    public void GameOverAnimation()
    {
        HideSprite(true);
        transform.Find("brotherB").gameObject.SetActive(true);
    }
}
