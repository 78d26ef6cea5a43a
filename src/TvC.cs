/*
 * Clicking turns on the collider of the assigned tel object, so it can take clicks.
 */
using UnityEngine;

public class TvC : Item
{
    [SerializeField] GameObject tel;
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        tel.GetComponent<BoxCollider2D>().enabled = true;
    }
}
