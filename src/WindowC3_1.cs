/*
 * Clicking turns windowA's sprite renderer back on and calls EnableItem on the cloth.
 */
using UnityEngine;

public class WindowC3_1 : Item
{
    [SerializeField]
    private GameObject windowA;
    [SerializeField]
    private Cloth3_1 cloth;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        windowA.GetComponent<SpriteRenderer>().enabled = true;
        cloth.EnableItem();
    }
}
