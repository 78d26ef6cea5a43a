/*
 * After 0.5 s, plays the sprite sequence once over 0.52 s (0.02 × 26) on this RectTransform; the
 * delayed call repeats indefinitely.
 */
using UnityEngine;

public class StageNextEffect : MonoBehaviour
{
    [SerializeField]
    private Sprite[] sprites;

    void Start()
    {
        if (sprites != null) {

        var lt = LeanTween.delayedCall(gameObject, 0.5f, () =>
		{
			LeanTween
			.playOnce(GetComponent<RectTransform>(), sprites, 0.02f * 26)
			.setEase(LeanTweenType.easeInOutQuad)
			.setRepeat(1);
		}).setRepeat(-1);
        }
    }

}
