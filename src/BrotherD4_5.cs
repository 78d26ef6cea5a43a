/*
 * Animation plays a timed exit. After 0.6 s the sprite is hidden and brotherD_2 shown; 1.3 s later
 * brotherE replaces it and slides to local x −10 over 1 s. Game over is raised once that move
 * finishes, about 2.9 s after the call.
 */
using UnityEngine;

public class BrotherD4_5 : Item
{
	public void Animation()
    {
        LTSeq seq = LeanTween.sequence();
        seq.append(0.6f);
        seq.append(delegate ()
        {
            HideSprite(true);
            transform.Find("brotherD_2").gameObject.SetActive(true);
        });
        seq.append(1.3f);
        seq.append(delegate ()
        {
            transform.Find("brotherD_2").gameObject.SetActive(false);
            transform.Find("brotherE").gameObject.SetActive(true);
        });
        // The move tween is appended to the sequence, so it waits its turn and starts only after
        // brotherE has been activated.
        seq.append(LeanTween.moveLocalX(transform.Find("brotherE").gameObject, -10f, 1f));
        seq.append(delegate ()
        {
            Main.Instance.GameOver();
        });
    }
}
