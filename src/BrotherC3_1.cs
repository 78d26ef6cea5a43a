/*
 * MoveAnimation slides this brother to a fixed point over 1 s and then fades it to 0.3 alpha,
 * while a separate walking sequence runs alongside. WalkingAnimation alternates the sprite with
 * its brotherD child ten times at 0.06 s per half, 1.2 s in all.
 */
using UnityEngine;

public class BrotherC3_1 : Item
{
    private Vector3 moveEndPos = new Vector3(-0.62f, 3.22f, -0.64f);

    public void MoveAnimation()
    {
        LTSeq seq = LeanTween.sequence();
        seq.append(LeanTween.move(gameObject, moveEndPos, 1f));
        seq.append(LeanTween.alpha(gameObject, 0.3f, 0.1f));
        // WalkingAnimation starts its own sequence, separate from seq, so the steps play during
        // the move instead of after it.
        WalkingAnimation();
    }

    private void WalkingAnimation()
    {
        GameObject goD = transform.Find("brotherD").gameObject;

        LTSeq seq = LeanTween.sequence();
        // Each pass adds two 0.06 s waits, so ten passes take 10 × 0.12 = 1.2 s, slightly longer
        // than the 1 s move.
        for (int i = 0; i < 10; ++i)
        {
            seq.append(0.06f);
            seq.append(delegate ()
            {
                GetComponent<SpriteRenderer>().enabled = false;
                goD.SetActive(true);
            });
            seq.append(0.06f);
            seq.append(delegate ()
            {
                GetComponent<SpriteRenderer>().enabled = true;
                goD.SetActive(false);
            });
        }
    }
}
