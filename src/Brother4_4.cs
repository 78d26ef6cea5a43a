/*
 * When its own follow-up action runs, this brother calls ChangeToC on the assigned Crowd.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class Brother4_4 : Item
{
    [SerializeField]
    private Crowd crowd;

    public override void NextOwnAction()
    {
        ExUtils.DebugYellow(name + ": NextOwnAction");
        crowd.ChangeToC();
    }
}
