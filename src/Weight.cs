/*
 * Picking up a weight checks the inventory for items with ids 50, 51 and 55. Once all three are
 * held, they are used up and barBell is granted silently.
 */
using UnityEngine;

public class Weight : Item
{
    [SerializeField] private BarBell barBell;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
        CheckItems();
    }

    private void CheckItems()
    {
        var itemArray = ItemManager.instance.GetItemArray();
        var matchedItems = new System.Collections.Generic.List<Item>();
        foreach (Item inventoryItem in itemArray)
        {
            if (inventoryItem.id == 50 || inventoryItem.id == 51||inventoryItem.id==55)
            {
                matchedItems.Add(inventoryItem);
            }
        }

        // Exactly three matches are needed. For example, ids 50, 51 and 55 give 3 and trigger the
        // exchange, while 50 and 55 give 2 and nothing happens.
        if (matchedItems.Count == 3)
        {
            foreach (Item matchedItem in matchedItems)
            {
                ItemManager.instance.UsedItem(matchedItem);
            }
            ItemManager.instance.GetItemSilent(barBell);
        }
    }
}
