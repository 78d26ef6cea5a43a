/*
 * Clicking hands off to WashbasinB2_4, which restores this basin's sprite and collider when it is
 * clicked.
 */
using UnityEngine;

public class WashbasinA2_4 : Item
{
    [SerializeField]
    private GameObject WashbasinB2_4;
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        DisableRenderColldier(true);
        WashbasinB2_4.SetActive(true);
    }
}
