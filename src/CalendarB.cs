/*
 * Clicking calls DisableRenderColldier(true), then activates calendarC and the apple together, so
 * the apple appears only alongside calendarC.
 */
using UnityEngine;

public class CalendarB : Item
{
    [SerializeField]
    private GameObject calendarC;
    [SerializeField]
    private GameObject apple;

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        DisableRenderColldier(true);
        calendarC.SetActive(true);
        apple.SetActive(true);
    }
}
