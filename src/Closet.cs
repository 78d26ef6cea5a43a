/*
 * Clicking deactivates this closet's own object and activates closetB and the broom in its place.
 */
using UnityEngine;

public class Closet : Item
{
    [SerializeField]
    private GameObject closetB;

    [SerializeField]
    private GameObject broom;

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow("Closet: OnItemClicked");
        gameObject.SetActive(false);
        closetB.SetActive(true);
        broom.SetActive(true);
    }   
}
