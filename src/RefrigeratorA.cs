/*
 * On click it deactivates itself and activates refrigeratorB and the pudding, so the pudding
 * becomes reachable.
 */
using UnityEngine;

public class RefrigeratorA : Item {

    [SerializeField]
    private GameObject refrigeratorB;
    [SerializeField]
    private GameObject pudding;
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("RefrigeratorA: OnItemClicked");
        gameObject.SetActive(false);
        refrigeratorB.SetActive(true);
        pudding.SetActive(true);

    }

}
