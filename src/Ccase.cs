/*
 * Clicking starts a 0.5s alpha fade to zero, calls StageManager's Clear and then ItemManager's
 * GetItem for this item.
 */
using UnityEngine;

public class Ccase : Item
{
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        LeanTween.alpha(this.gameObject, 0.0f, 0.5f);
        StageManager.GetInstance().Clear();
        ItemManager.instance.GetItem(this);
    }
}
