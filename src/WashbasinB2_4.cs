/*
 * Clicking hides this state and directly turns WashbasinA2_4's sprite renderer and collider back
 * on, undoing the earlier switch.
 */
using UnityEngine;

public class WashbasinB2_4 : Item
{
    [SerializeField]
    private GameObject WashbasinA2_4;
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        gameObject.SetActive(false);
        WashbasinA2_4.GetComponent<SpriteRenderer>().enabled = true;
        WashbasinA2_4.GetComponent<BoxCollider2D>().enabled = true;
    }
}
