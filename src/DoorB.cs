/*
 * Clicking deactivates this object and activates the linked doorA in its place.
 */
using UnityEngine;

public class DoorB : Item
{
    [SerializeField]
    private GameObject doorA;
    
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow("DoorB: OnItemClicked");
        this.gameObject.SetActive(false);
        doorA.gameObject.SetActive(true);
    }
}
