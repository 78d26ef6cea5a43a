/*
 * Swaps this object's sprite for child star sprites on LeanTween timelines and returns a wait
 * length to callers. LastAnimation hides the main sprite, shows favoriteB_1, then after 1.2 s
 * replaces it with favoriteB_2 and leaves that one shown. FailAnimation shows favoriteC and
 * restores the main sprite afterwards. Both return 2.4 s at once, while their timelines keep
 * running.
 */
using UnityEngine;
using DG.Tweening;

public class FavoriteA4_5 : Item
{
    public float LastAnimation()
    {
        GameObject starB1 = transform.Find("favoriteB_1").gameObject;
        GameObject starB2 = transform.Find("favoriteB_2").gameObject;
        GameObject starC = transform.Find("favoriteC").gameObject;

        float waitTime = 1.2f;

        LTSeq seq = LeanTween.sequence();
        seq.append(() =>
        {
            GetComponent<SpriteRenderer>().enabled = false;
            starB1.SetActive(true);
        });
        seq.append(waitTime);
        seq.append(() =>
        {
            starB1.SetActive(false);
            starB2.SetActive(true);
        });

        return waitTime*2;
    }

    public float FailAnimation()
    {
        GameObject starB1 = transform.Find("favoriteB_1").gameObject;
        GameObject starB2 = transform.Find("favoriteB_2").gameObject;
        GameObject starC = transform.Find("favoriteC").gameObject;

        float waitTime = 1.2f;

        LTSeq seq = LeanTween.sequence();
        seq.append(() =>
        {
            GetComponent<SpriteRenderer>().enabled = false;
            starC.SetActive(true);
        });
        // favoriteC stays visible for 3 s, set here directly rather than from waitTime.
        seq.append(3.0f);
        seq.append(() =>
        {
            starC.SetActive(false);
            GetComponent<SpriteRenderer>().enabled = true;
        });

        return waitTime * 2;
    }



}
