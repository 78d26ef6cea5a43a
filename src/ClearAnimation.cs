/*
 * Plays a sprite-frame animation lasting duration seconds after delay. It can keep the object
 * hidden until the animation is about to start, and it can deactivate the object when the
 * animation finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearAnimation : MonoBehaviour
{
	[SerializeField] private float duration = 1f;
	[SerializeField] private float delay = 0.5f;
	[SerializeField] private Sprite[] sprites;

	[SerializeField] private bool afterDisable;
	[SerializeField] private bool beforeDisable;
	void Start()
    {
		
    }

	public void StartAnimation()
    {
		ExUtils.DebugRed("ClearAnimation Start");
		// With beforeDisable the object is hidden now; the sequence sets it active (beforeDisable
		// is true there) 0.01 s before the frames begin.
		gameObject.SetActive(!beforeDisable);
		if (beforeDisable)
		{
			LTSeq seq = LeanTween.sequence(true);
			seq.append(delay-0.01f);
			seq.append(() =>
			{
				gameObject.SetActive(beforeDisable);
			});
		}
        GetComponent<Image>().sprite = sprites[0];
		// Each frame lasts duration divided by frame count, so 1 s over 10 sprites gives 0.1 s per
		// frame.
		LeanTween.playOnce(GetComponent<RectTransform>(), sprites, duration / sprites.Length).setDelay(delay).setOnComplete(() =>{
			if (afterDisable)
			{
				gameObject.SetActive(false);
			}
		});
    }
}
