/*
 * Clicking starts a 0.5s fade to zero alpha and passes this item to ItemManager's GetItem.
 */
using UnityEngine;

public class Chair : Item
{
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow("Chair: OnItemClicked");
        LeanTween.alpha(this.gameObject, 0.0f, 0.5f);
        ItemManager.instance.GetItem(this);
    }
}
