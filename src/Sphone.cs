/*
 * On click it calls HideAndGetItem.
 */
using UnityEngine;

public class Sphone : Item {

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        HideAndGetItem();
    }
}
