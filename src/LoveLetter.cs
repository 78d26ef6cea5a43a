/*
 * Starts hidden and unclickable, because Awake turns off its renderer and collider. When an item
 * is used on it and doorC is inactive, it shows brotherC and triggers game over. After 1.2 s it
 * hides brotherC, clears the stage and silently returns the serialized item. When doorC is active,
 * it becomes visible and clickable instead. Clicks are ignored until chairB's sprite renderer is
 * enabled; after that, a click fades it out, clears the stage and collects it.
 */
using UnityEngine;

public class LoveLetter : Item {

    private SpriteRenderer          renderer;
    private BoxCollider2D           collider2D;

	[SerializeField]
	private GameObject doorC;
	[SerializeField]
	private GameObject brotherC;

    [SerializeField]
    private Item item;

    [SerializeField]
    private GameObject chairB;
	// Use this for initialization
	void Awake () {
        renderer = GetComponent<SpriteRenderer>();
        renderer.enabled = false;

        collider2D = GetComponent<BoxCollider2D>();
        collider2D.enabled      = false;
    }

    public override void NextAction(Item item) {

		if (!doorC.active) {
			brotherC.SetActive(true);
			Main.Instance.GameOver();
			Invoke("Recover", 1.2f);
		} else {
			renderer.enabled = true;
			collider2D.enabled = true;
		}
	}
	
	/// <summary>
	/// Called by name through Invoke, so renaming it breaks the scheduled call.
	/// </summary>
	void Recover()
	{
		brotherC.SetActive(false);
		StageManager.GetInstance ().Clear ();
        ItemManager.instance.GetItemSilent(item);
	}

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("LoveLetter: OnItemClicked");

        if (!chairB.GetComponent<SpriteRenderer>().enabled) {
            return;
        }

        LeanTween.alpha(gameObject, 0.0f, 0.5f);
        StageManager.GetInstance().Clear ();
        ItemManager.instance.GetItem (this);
    }

}
