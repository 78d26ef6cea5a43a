/*
 * On Start, after delay, plays its sprite frames once, giving each frame duration divided by the
 * frame count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearAnimationLeft : MonoBehaviour
{
	[SerializeField] private float duration = 0.2f;
	[SerializeField] private float delay = 0.5f;
	[SerializeField] private Sprite[] sprites;

	void Start()
	{
        LeanTween.playOnce(GetComponent<RectTransform>(), sprites, duration / sprites.Length).setDelay(delay);
	}
}
