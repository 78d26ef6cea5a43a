/*
 * Clicks are ignored while the brotherA child is active. Otherwise the bed calls
 * DisableRenderColldier(true) and shows bedB, with no way back in this class.
 */
using UnityEngine;

public class BedA3_3 : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        if (transform.Find("brotherA").gameObject.active)
        {
            return;
        }
        DisableRenderColldier(true);
        transform.Find("bedB").gameObject.SetActive(true);
    }
}
