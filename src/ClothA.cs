/*
 * Clicking only calls HideAndGetItem, and nothing else happens.
 */
using UnityEngine;
using UniRx;

public class ClothA : Item
{
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        HideAndGetItem();
    }
}
