/*
 * Clicking only calls ExUtils.DebugYellow with its name and has no other reaction.
 */
using UnityEngine;

public class CalendarC : Item
{
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
    }

}
