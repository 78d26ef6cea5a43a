/*
 * Each click on this item shows the next serialized sprite in its renderer.
 */
using UnityEngine;

public class Bed : Item
{
	private SpriteRenderer renderer;
	private int spriteIndex;

	[SerializeField] private Sprite[] sprites;

	private void Awake()
	{
		renderer = GetComponent<SpriteRenderer>();
	}

	protected override void OnItemClicked()
	{
		ExUtils.DebugYellow("Bed: OnItemClicked");
		SwitchSprite();
	}

	private void SwitchSprite()
	{
		// The index starts at 0, so the first click shows sprites[1], and stepping past the end
		// wraps back to 0.
		spriteIndex++;
		if(spriteIndex >= sprites.Length){
			spriteIndex = 0;
		}

		renderer.sprite = sprites[spriteIndex];
	}
}
