/*
 * On click it calls DisableRenderColldier(true) and activates its child kitchenB. When an item is
 * used on it, it activates its child bucketB. Both children are looked up by name at call time.
 */
using UnityEngine;

public class KitchenA : Item {

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        DisableRenderColldier(true);
        transform.Find("kitchenB").gameObject.SetActive(true);
    }

    public override void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");

        transform.Find("bucketB").gameObject.SetActive(true);
    }
}
