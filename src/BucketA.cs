/*
 * A click always hands this bucket straight to HideAndGetItem, with no other checks.
 */
using UnityEngine;

public class BucketA : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
    }
}
