/*
 * A click hides and collects this object; its own follow-up action (NextOwnAction) activates the
 * hand mirror object assigned in the Inspector.
 */
using UnityEngine;

public class AppleB : Item
{
    [SerializeField]
    private GameObject handMirror;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
    }

    public override void NextOwnAction()
    {
        ExUtils.DebugYellow(name + ": NextAction");
        handMirror.SetActive (true);
    }
}
