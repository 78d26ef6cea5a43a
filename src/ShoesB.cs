/*
 * On click it clears the stage and calls HideAndGetItem.
 */
using UnityEngine;

public class ShoesB : Item {

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        StageManager.Instance.Clear ();
        HideAndGetItem();
    }
}
