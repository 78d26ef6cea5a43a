/*
 * On click it clears the stage and calls HideAndGetItem.
 */
using UnityEngine;

public class Scissors : Item {

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        StageManager.GetInstance().Clear();
        HideAndGetItem();
    }
}
