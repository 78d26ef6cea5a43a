/*
 * Plays a walk by swapping between two sprites every 0.2 seconds while the object tweens 3.4 units
 * right over 1.8 seconds.
 */
using UnityEngine;

public class BrotherC : MonoBehaviour
{
	private SpriteRenderer renderer;

	[SerializeField] private Sprite[] sprites;

	private void Awake()
	{
		renderer = GetComponent<SpriteRenderer>();

	}

	private void Start()
	{


	}

	public void MoveStart()
	{
		var seq = LeanTween.sequence(true);

		// Five cycles of 0.4 seconds give 2 seconds of steps, ending on sprites[0].
		for(int i = 0; i < 5; i++){
			//走りモーション
			seq.append(() => {
				renderer.sprite = sprites[1];
			});
			seq.append(0.2f);
			seq.append(() => {
				renderer.sprite = sprites[0];
			});
			seq.append(0.2f);
		}

		var newPos = transform.localPosition;
		newPos.x += 3.4f;
		LeanTween.moveLocal(gameObject,newPos,1.8f);
	}
}
