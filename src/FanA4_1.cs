/*
 * Clicks are ignored until CalloutB is active; after that, the fan hides its sprite, shows its
 * child fanB and calls SetFan on the brother.
 */
using UnityEngine;

public class FanA4_1 : Item
{
    [SerializeField]
    private BrotherA4_1 brother;
    [SerializeField]
    private GameObject CalloutB;

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        if(CalloutB.active == false)
        {
            return;
        }
        HideSprite(true);
        transform.Find("fanB").gameObject.SetActive(true);
        brother.SetFan();
    }
}
