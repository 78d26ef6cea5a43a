/*
 * Clicks are ignored until EnableItem has been called; after that, a click calls HideAndGetItem.
 */
using UnityEngine;


public class ShoesA : Item {


    bool enableItem = false;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        if (!enableItem) {
            return ;
        }
        HideAndGetItem();
    }

    public void EnableItem()
    {
        enableItem = true;
    }

}
