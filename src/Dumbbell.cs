/*
 * Clicking only calls HideAndGetItem, with no further reaction.
 */
using UnityEngine;
using UniRx;

public class Dumbbell : Item
{
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        HideAndGetItem();
    }

}
