/*
 * On click it deactivates itself, activates refrigeratorA and hides the pudding. When wired to
 * each other, this reverses RefrigeratorA's click.
 */
using UnityEngine;

public class RefrigeratorB : Item {

    [SerializeField]
    private GameObject refrigeratorA;
    [SerializeField]
    private GameObject pudding;
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("RefrigeratorB: OnItemClicked");
        gameObject.SetActive(false);
        refrigeratorA.SetActive(true);
        pudding.SetActive(false);
    }

}
