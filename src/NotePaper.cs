using UnityEngine;

/// <summary>
/// On click it fades out over 0.5 s, calls DisableOnClick on the Desk of its parent, clears the
/// stage and is collected. It needs a parent with a Desk component.
/// </summary>
public class NotePaper : Item {

	protected override void OnItemClicked()
	{
		ExUtils.DebugYellow("NotePaper: OnItemClicked");
		LeanTween.alpha(gameObject, 0.0f, 0.5f);
		transform.parent.GetComponent<Desk> ().DisableOnClick ();
		StageManager.GetInstance ().Clear ();
		ItemManager.instance.GetItem (this);
		
	}
}
