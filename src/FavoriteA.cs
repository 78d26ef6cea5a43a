/*
 * WalkAnimation alternates this sprite with the child favoriteB in four steps spaced dur/4 apart,
 * ending with this sprite shown.
 */
using UnityEngine;
using UniRx;

public class FavoriteA : Item
{
    public void WalkAnimation(float dur = 1.0f)
    {
        GameObject go = transform.Find("favoriteB").gameObject;
        // Example: a dur of 1.0 gives a t of 0.25; with three waits between the four steps, the
        // last step runs at 0.75s rather than at dur.
        float t = dur / 4.0f;

        LTSeq seq = LeanTween.sequence();
        seq.append(() => 
        {
            GetComponent<SpriteRenderer>().enabled = false;
            go.SetActive(true);
        });
        seq.append(t);
        seq.append(() => 
        {
            go.SetActive(false);
            GetComponent<SpriteRenderer>().enabled = true;
        });
        seq.append(t);
        seq.append(() => 
        {
            GetComponent<SpriteRenderer>().enabled = false;
            go.SetActive(true);
        });
        seq.append(t);
        seq.append(() => 
        {
            go.SetActive(false);
            GetComponent<SpriteRenderer>().enabled = true;
        });
    }
}
