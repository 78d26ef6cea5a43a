/*
 * A click goes straight to HideAndGetItem, with no condition.
 */
using UnityEngine;

public class BlackCat : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
    }
}
