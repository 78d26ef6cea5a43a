/*
 * Clicking calls the base HideAndGetItem and does nothing else.
 */
using UnityEngine;
using UniRx;

public class DustClothA : Item
{
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        HideAndGetItem();
    }
}
