/*
 * On click it calls HideAndGetItem and then scans the inventory.
 */
using System.Collections.Generic;
using UnityEngine;

public class Shaft : Item {

    [SerializeField]
    private BarBell barBell;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
        CheckItems();

    }

    /// <summary>
    /// Ids 50, 51 and 55 are counted per entry. Exactly three matches consume them and silently
    /// grant the barbell. Duplicates count too: two entries with id 50 and one with id 51 also make
    /// three.
    /// </summary>
    private void CheckItems()
    {
        Item[] items = ItemManager.instance.GetItemArray ();
        var used = new List<Item> ();
        foreach (Item item in items) {
            if (item.id == 50 || item.id == 51 || item.id == 55) {
                used.Add (item);
            }
        }

        if (used.Count == 3) {
            foreach (Item item in used) {
                ItemManager.instance.UsedItem(item);
            }
            ItemManager.instance.GetItemSilent(barBell);
        }
    }
}
