/*
 * Clicking calls HideSprite(true) and shows the child object named wmachineB.
 */
using UnityEngine;

public class WmachineA : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        HideSprite(true);
        transform.Find("wmachineB").gameObject.SetActive(true);
    }
}
