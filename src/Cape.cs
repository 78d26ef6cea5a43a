/*
 * Clicking calls the base HideAndGetItem; the follow-up NextOwnAction passes control to the linked
 * BrotherA3_4 through SetCape.
 */
using UnityEngine;
using UniRx;

public class Cape : Item
{
    [SerializeField]
    private BrotherA3_4 brother;
   
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        HideAndGetItem();
    }
    
    public override void NextOwnAction()
    {
        ExUtils.DebugYellow(this.name + ": NextOwnAction");
        brother.SetCape();
    }

}
