/*
 * Clicking the watch clears the stage, then calls HideAndGetItem.
 */
using UnityEngine;

public class Watch : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        StageManager.GetInstance().Clear();
        HideAndGetItem();
    }
}
