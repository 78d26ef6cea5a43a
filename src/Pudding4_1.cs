/*
 * On click it calls HideAndGetItem.
 */
using UnityEngine;

public class Pudding4_1 : Item {

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
    }
}
