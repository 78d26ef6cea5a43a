/*
 * Once a second, plays the sprite frames twice on this object's RectTransform at 0.02 s per frame,
 * forever, unless no sprites are assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundEffect : MonoBehaviour
{
	[SerializeField]Sprite[] sprites;

	void Start()
	{
		if (sprites == null)
		{
			return;
		}
		LeanTween.delayedCall(gameObject, 1f, () =>
		{
			LeanTween.playOnce(GetComponent<RectTransform>(), sprites, 0.02f).setEase(LeanTweenType.easeInOutQuad).setRepeat(2);
		}).setRepeat(-1);
	}
}
