/*
 * Queues items passed to AddFoot and, once this object has been clicked, consumes them and
 * replaces the held item step by step. The click hides the object, grants itemChabudaiA, sets the
 * static opened flag and runs CheckItems on the singleton. Each CheckItems call marks queued items
 * used, adds their count to footCounter and, at totals 1, 2 and 3, swaps the held item for
 * itemChabudaiB_2, itemChabudaiB_3 and then itemChabudaiB.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChabutaiA : Item {

    public static ChabutaiA instance;
    /// <summary>
    /// Static, so the opened state is shared by every instance until Clear; while false, AddFoot
    /// only queues items.
    /// </summary>
    private static bool opened = false;
    private List<Item> footList = new List<Item>();
    private int footCounter = 0;
    private Item currentItem;
    private bool getItemFlag = false;

    [SerializeField]
    private Item itemChabudaiA;
    [SerializeField]
    private Item itemChabudaiB;
    [SerializeField]
    private Item itemChabudaiB_2;
    [SerializeField]
    private Item itemChabudaiB_3;

    void Awake() {
        if (instance == null) {
            instance = this;
        }
    }

    public void AddFoot(Item item) {
        footList.Add(item);
        ExUtils.DebugYellow("---- ChabuA AddFoot " + footList.Count + " " + opened);
        if (opened) {
            CheckItems();
        }
    }

    protected override void OnItemClicked() {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        // Makes the click take effect only once.
        if (getItemFlag) {
            return;
        }

        getItemFlag = true;
        gameObject.SetActive(false);
        ItemManager.instance.GetItem(itemChabudaiA);
        opened = true;

        // Runs on the singleton rather than this, processing items queued before the click.
        instance.CheckItems();
    }

    public void CheckItems() {
        ExUtils.DebugYellow("---- ChabuA CheckItems" + footList.Count);
        if (footList.Count < 1) {
            return;
        }

        // The count accumulates, so items queued together skip steps: two items queued before the
        // click give footCounter 2, swapping itemChabudaiA straight for itemChabudaiB_3; totals
        // above 3 match no case.
        footCounter += footList.Count;
        foreach (Item item in footList) {
            ItemManager.instance.UsedItem(item);
        }
        footList.Clear();

        // Before the first swap, the held item is the one granted on click.
        if (currentItem == null) {
            currentItem = itemChabudaiA;
        }

        ExUtils.DebugYellow("---- ChabuA " + footCounter);
        switch (footCounter) {
            case 1: {
                    ItemManager.instance.UsedItem(currentItem);
                    ItemManager.instance.GetItemSilent(itemChabudaiB_2);
                    currentItem = itemChabudaiB_2;
                    break;
                }
            case 2: {
                    ItemManager.instance.UsedItem(currentItem);
                    ItemManager.instance.GetItemSilent(itemChabudaiB_3);
                    currentItem = itemChabudaiB_3;
                    break;
                }
            case 3: {
                    ItemManager.instance.UsedItem(currentItem);
                    ItemManager.instance.GetItemSilent(itemChabudaiB);
                    break;
                }
        }
    }

    /// <summary>
    /// Also clears the static instance and opened, so the next Awake can claim the singleton.
    /// </summary>
    public void Clear() {
        footList.Clear();
        footCounter = 0;
        currentItem = null;
        instance = null;
        getItemFlag = false;
        opened = false;
    }
}
