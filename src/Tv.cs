/*
 * Clicking the TV hides its own sprite and collider and shows tvB, so it cannot be clicked again.
 */
using UnityEngine;

public class Tv : Item
{
    [SerializeField]
    private GameObject tvB;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
        tvB.SetActive(true);
    }
}
