/*
 * When an item is used on its second target slot, it activates the assigned brother object and
 * starts its animation.
 */
using UnityEngine;

public class JewelryShop : Item
{
    [SerializeField]
    private BrotherD4_5 brother;

    public override void NextAction2(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");

        brother.gameObject.SetActive(true);
        brother.Animation();
    }
}
