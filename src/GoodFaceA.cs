/*
 * Plays a walk cycle: it hides the main sprite, toggles the goodfaceB and goodfaceC children on a
 * LeanTween timeline, then restores the main sprite.
 */
using UnityEngine;
using DG.Tweening;

public class GoodFaceA : Item
{
	public void WalkAnimation(float dur = 1.0f)
    {
        GameObject goodfaceB = transform.Find("goodfaceB").gameObject;
        GameObject goodfaceC = transform.Find("goodfaceC").gameObject;

        // dur is split into fifths, but only four waits are appended, so the cycle ends at 0.8 ×
        // dur; for 1.7 s each frame lasts 0.34 s and the sprite returns at 1.36 s.
        float d = dur / 5.0f;
        LTSeq seq = LeanTween.sequence();
        seq.append(() =>
        {
            GetComponent<SpriteRenderer>().enabled = false;
            goodfaceB.SetActive(true);
        });
        seq.append(d);
        seq.append(() =>
        {
            goodfaceB.SetActive(false);
            goodfaceC.SetActive(true);
        });
        seq.append(d);
        seq.append(() =>
        {
            goodfaceB.SetActive(true);
            goodfaceC.SetActive(false);
        });
        seq.append(d);
        seq.append(() =>
        {
            goodfaceB.SetActive(false);
            goodfaceC.SetActive(true);
        });
        seq.append(d);
        seq.append(() =>
        {
            GetComponent<SpriteRenderer>().enabled = true;
            goodfaceB.SetActive(false);
            goodfaceC.SetActive(false);
        });

    }


}
