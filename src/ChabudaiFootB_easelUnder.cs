/*
 * This follows the same pickup as the other table feet: HideAndGetItem, then AddFoot on
 * ChabutaiA.instance, then a count of held items with ids 59, 60 or 61.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;

public class ChabudaiFootB_easelUnder : Item
{   
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        HideAndGetItem();
        CheckItems();
    }
    
    private void CheckItems()
    {
        ChabutaiA.instance.AddFoot(this);
        var itemArray = ItemManager.instance.GetItemArray();
        List<Item> tableFoot = new List<Item>{};
        foreach(var item in itemArray)
        {
            if(item.id == 59 || item.id == 60 || item.id == 61)
            {
                tableFoot.Add(item);
            }
        }
        
        // With two or more matches, for example 60 and 61 held, UsedItem runs 0.1s later through
        // Invoke.
        if(tableFoot.Count > 1)
        {
            Invoke("UsedItem",0.1f);
        }
    }

    private void UsedItem()
    {
        ItemManager.instance.UsedItem(this);
    }    
}
