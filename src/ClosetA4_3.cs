/*
 * Clicking calls DisableRenderColldier(true) and then activates its child object closetB.
 */
using UnityEngine;
using UniRx;

public class ClosetA4_3 : Item
{
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        DisableRenderColldier(true);
        transform.Find("closetB").gameObject.SetActive(true);
    }
}
