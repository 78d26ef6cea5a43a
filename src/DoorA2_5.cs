/*
 * Clicking calls DisableRenderColldier(true) on this door and activates the linked doorB.
 */
using UnityEngine;
using UniRx;

public class DoorA2_5 : Item
{
    [SerializeField]
    private GameObject doorB;
    
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        DisableRenderColldier(true);
        doorB.SetActive(true);
    }
}
