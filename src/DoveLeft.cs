/*
 * Clicking calls HideAndGetItem; the follow-up action calls SetDove on clockA, which activates
 * clockB once the screw flag is also set.
 */
using UnityEngine;

public class DoveLeft : Item
{
    [SerializeField]
    private ClockA clockA;
    
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        HideAndGetItem();
    }

    public override void NextOwnAction()
    {
        ExUtils.DebugYellow(this.name + ": NextOwnAction");
        clockA.SetDove();
    }
}
