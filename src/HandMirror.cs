/*
 * Clicking clears the current stage and then collects this item with the base fade-out.
 */
using UnityEngine;
using DG.Tweening;

public class HandMirror : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        StageManager.GetInstance().Clear();
        HideAndGetItem();
    }
}
