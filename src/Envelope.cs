/*
 * Clicking starts a 0.5s fade out, calls StageManager's Clear and passes this item to GetItem.
 */
using UnityEngine;

public class Envelope : Item
{
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow("Envelope: OnItemClicked");
        LeanTween.alpha(this.gameObject, 0.0f, 0.5f);
        StageManager.GetInstance().Clear();
        ItemManager.instance.GetItem(this);
    }
}
