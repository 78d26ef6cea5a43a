/*
 * Clicking calls DisableRenderColldier(true) and shows the assigned wmachineB object.
 */
using UnityEngine;

public class WmachineA2_4 : Item
{
    [SerializeField]
    private GameObject wmachineB;
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        DisableRenderColldier(true);
        wmachineB.SetActive(true);
    }
}
