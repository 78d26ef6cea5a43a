/*
 * On click it calls DisableRenderColldier(true) and activates the RefrigeratorB object.
 */
using UnityEngine;

public class RefrigeratorA2_5 : Item {

    [SerializeField]
    private GameObject RefrigeratorB;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        DisableRenderColldier(true);
        RefrigeratorB.SetActive(true);
    }
}
