/*
 * Runs as this item's own action after it is used on a target.
 */
using UnityEngine;

public class NerdA4_4 : Item {

    [SerializeField]
    private NerdA4_4 nerdA;
    [SerializeField]
    private NerdB nerdB;

    [SerializeField]
    private GameObject crowdB;

    /// <summary>
    /// If crowdB is inactive, it silently returns nerdA to the inventory and stops. Otherwise it
    /// grants nerdB after 0.8 s through the by-name Invoke of GetItem.
    /// </summary>
    public override void NextOwnAction()
    {
        if (!crowdB.active) {
            ItemManager.instance.GetItemSilent(nerdA);
            return ;
        }
        ExUtils.DebugYellow(name + ": NextOwnAction");
        Invoke ("GetItem", 0.8f);
    }

    private void GetItem()
    {
        ItemManager.instance.GetItem(nerdB);
    }
}
