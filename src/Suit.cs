/*
 * When any item is used on it, it activates machoB and adds machoItemB to the inventory through
 * GetItem.
 */
using UnityEngine;

public class Suit: Item {

    [SerializeField]
    private GameObject  machoB;

    [SerializeField]
    private MachoItem4_4 machoItemB;

    public override void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");
		machoB.SetActive (true);
        ItemManager.instance.GetItem(machoItemB);
    }

}
