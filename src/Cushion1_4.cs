/*
 * Clicking swaps objects: this one is deactivated and cushionB is activated in its place.
 */
using UnityEngine;

public class Cushion1_4 : Item
{
    [SerializeField]
    private GameObject cushionB;

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow("Cushion1_4: OnItemClicked");
        this.gameObject.SetActive(false);
        cushionB.SetActive(true);
    }
}
