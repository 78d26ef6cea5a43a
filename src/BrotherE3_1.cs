/*
 * MoveAnimation places this object at local x −5.3 with a zero-length tween, activates it and
 * starts a short walk cycle, then slides it to local x −3.3 over 0.5 s. WalkingAnimation
 * alternates the sprite with the brotherF child twice at 0.1 s per half, 0.4 s in total.
 */
using UnityEngine;

public class BrotherE3_1 : MonoBehaviour
{
    public void MoveAnimation()
    {
        LTSeq seq = LeanTween.sequence();
        seq.append(LeanTween.moveLocalX(gameObject, -5.3f, 0f));
        seq.append(delegate ()
        {
            // Activation comes after the zero-length move, so the object appears at −5.3 rather
            // than at its previous position.
            gameObject.SetActive(true);
            WalkingAnimation();

        });
        seq.append(LeanTween.moveLocalX(gameObject, -3.3f, 0.5f));
    }
    private void WalkingAnimation()
    {
        GameObject goF = transform.Find("brotherF").gameObject;
        LTSeq seq = LeanTween.sequence();
        // Two passes of two 0.1 s waits give 0.4 s of stepping, which falls within the 0.5 s
        // slide.
        for (int i = 0; i < 2; ++i)
        {
            seq.append(0.1f);
            seq.append(delegate ()
            {
                GetComponent<SpriteRenderer>().enabled = false;
                goF.SetActive(true);
            });
            seq.append(0.1f);
            seq.append(delegate ()
            {
                GetComponent<SpriteRenderer>().enabled = true;
                goF.SetActive(false);
            });
        }
    }
}
