/*
 * Clicking begins a 0.5s fade to zero alpha and hands this item to ItemManager.GetItem.
 */
using UnityEngine;

public class Cushion : Item
{
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow("Cushion: OnItemClicked");
        LeanTween.alpha(this.gameObject, 0.0f, 0.5f);
        ItemManager.instance.GetItem(this);
    }
}
