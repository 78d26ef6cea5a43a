/*
 * Clicking calls HideAndGetItem and then enables the BoxCollider2D on the linked clothC object.
 */
using UnityEngine;
using UniRx;

public class ClothB : Item
{
    [SerializeField]
    private GameObject clothC;

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        HideAndGetItem();
        clothC.GetComponent<BoxCollider2D>().enabled = true;
    }
}
