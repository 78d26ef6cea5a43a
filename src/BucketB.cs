/*
 * Using any item on this gives the player the linked DustClothB through ItemManager.
 */
using UnityEngine;

public class BucketB : Item
{
    [SerializeField]
    private DustClothB dustClothB;

    public override void NextAction(Item item)
    {   
        ExUtils.DebugYellow(this.name + ": NextAction");
        ItemManager.instance.GetItem(dustClothB);

    }    
}
