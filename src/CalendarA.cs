/*
 * Clicking calls the base DisableRenderColldier helper with true and activates the linked
 * calendarB object.
 */
using UnityEngine;

public class CalendarA : Item
{
    [SerializeField]
    private GameObject calendarB;

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        DisableRenderColldier(true);
        calendarB.SetActive(true);
    }
}
