/*
 * On click it deactivates itself and activates sackB and the envelope.
 */
using UnityEngine;

public class SackA : Item {

    [SerializeField]
    private GameObject sackB;

    [SerializeField]
    private GameObject envelope;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("SackA: OnItemClicked");
        gameObject.SetActive(false);
        sackB.SetActive(true);
        envelope.SetActive(true);
    }
}
