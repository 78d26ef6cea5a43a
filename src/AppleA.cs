/*
 * A click hides and collects this object through HideAndGetItem; its own follow-up action hands
 * off to the assigned WitchA's GameOverAction.
 */
using UnityEngine;

public class AppleA : Item
{
    [SerializeField]
    private WitchA witchA;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
    }

    public override void NextOwnAction()
    {
        ExUtils.DebugYellow(name + ": NextAction");
        witchA.GameOverAction ();
    }
}
