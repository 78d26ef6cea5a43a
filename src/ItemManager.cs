/*
 * Keeps collected items in pickup order, capped at maxItems, and mirrors them into the child
 * ItemUI slots after every change. GetItem adds through GetItemSilent, which refuses a full list,
 * then shows the item screen; the drag flag is only stored for other code.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public static ItemManager instance;

    private ItemUI[] slots;
    private List<Item> items = new List<Item>();
    private int maxItems = 5;
    private bool dragging;

    void Awake()
    {
        instance = this;
        slots = GetComponentsInChildren<ItemUI>(true);
        UpdateSlots();
    }

    public void SetMaxItems(int n)
    {
        maxItems = n;
    }

    public bool GetItem(Item item, bool show = true)
    {
        if (!GetItemSilent(item))
        {
            return false;
        }
        if (show)
        {
            Main.Instance.ItemScreenShow(item.sprite);
        }
        return true;
    }

    public bool GetItemSilent(Item item)
    {
        if (items.Count >= maxItems)
        {
            ExUtils.DebugRed("ItemManager: full " + item.name);
            return false;
        }
        ExUtils.DebugYellow("ItemManager: GetItem " + item.name);
        items.Add(item);
        UpdateSlots();
        return true;
    }

    public void UsedItem(Item item)
    {
        ExUtils.DebugYellow("ItemManager: UsedItem " + item.name);
        // Removes the first equal entry only; an item that is not held changes nothing.
        items.Remove(item);
        UpdateSlots();
    }

    public void ClearItems()
    {
        items.Clear();
        UpdateSlots();
    }

    public Item[] GetItemArray()
    {
        return items.ToArray();
    }

    public void SetDragging(bool v)
    {
        dragging = v;
    }

    public bool GetDragging()
    {
        return dragging;
    }

    private void UpdateSlots()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            // With 5 slots and 2 items, slots 0 and 1 show the items and slots 2 to 4 get null.
            slots[i].SetItem(i < items.Count ? items[i] : null);
        }
    }
}
