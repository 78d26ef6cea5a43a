/*
 * On click it toggles child switchB_2. Turning it off returns at once. Only the first turn-on
 * drops the fan.
 */
using UnityEngine;

public class SwitchB : Item {

    bool dropAction = false;

    [SerializeField]
    private GameObject fan;

    [SerializeField]
    private GameObject CalloutB;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");


        var selObj =  transform.Find("switchB_2").gameObject;
        if (selObj.active) {
            selObj.SetActive (false);
            return ;
        } else {
            selObj.SetActive (true);
        }

        // This latch makes the fan drop a single time; later turn-ons only light the switch.
        if (dropAction) {
            return ;
        }
        dropAction = true;

        var top = fan.transform.localPosition;
        var destination = fan.transform.localPosition;


        // Only local y changes, from 6.88 down to -2.14 over 0.4 s; x and z stay where the fan
        // was.
        top.y = 6.88f;
        destination.y = -2.14f;

        fan.SetActive (true);

        var seq = LeanTween.sequence (true);
        seq.append (LeanTween.moveLocal(fan, top, 0.0f));
        seq.append (LeanTween.moveLocal(fan, destination, 0.4f));

    }

}
