/*
 * On click it calls HideAndGetItem.
 */
using UnityEngine;

public class Screw : Item {

    [SerializeField]
    private ClockA clockA;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
    }

    /// <summary>
    /// Slot two in ItemUI.OnMouseUp does not call UsedItem, so if clockA.IsDove() the screw calls
    /// SetScrew and consumes itself 0.1 s later. Otherwise it stays in the inventory.
    /// </summary>
    public override void NextOwnAction2()
    {
        ExUtils.DebugYellow(name + ": NextOwnAction");
        if (clockA.IsDove ()) {
            clockA.SetScrew();
            Invoke ("UsedItem", 0.1f);
        }

    }

    private void UsedItem() {
        ItemManager.instance.UsedItem (this);
    }
}
