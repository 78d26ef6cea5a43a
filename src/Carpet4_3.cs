/*
 * Clicking only calls the base HideAndGetItem helper, with no other effect.
 */
using UnityEngine;
using UniRx;

public class Carpet4_3 : Item
{
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        HideAndGetItem();
    }
}
