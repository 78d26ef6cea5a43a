/*
 * On click it toggles child switchC_2. Each turn-on calls underthefloorA.OpenDoor, and turning it
 * off calls nothing.
 */
using UnityEngine;

public class SwitchC : Item {

    [SerializeField]
    private UnderthefloorA underthefloorA;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        var selObj =  transform.Find("switchC_2").gameObject;
        if (selObj.active) {
            selObj.SetActive (false);
        } else {
            selObj.SetActive (true);
            underthefloorA.OpenDoor();
        }


    }
}
