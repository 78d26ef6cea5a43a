/*
 * Each click toggles the bed. If bedB is active, it calls HideSprite(false) and hides bedB;
 * otherwise it calls HideSprite(true) and shows bedB.
 */
using UnityEngine;

public class BedA1_4 : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("Pencase: OnItemClicked");
        if (transform.Find("bedB").gameObject.active)
        {
            HideSprite(false);
            transform.Find("bedB").gameObject.SetActive(false);
        }
        else
        {
            HideSprite(true);
            transform.Find("bedB").gameObject.SetActive(true);
        }
    }
}
