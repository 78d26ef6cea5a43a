/*
 * This mirrors ClothB: clicking calls HideAndGetItem and enables the BoxCollider2D on the linked
 * clothB object.
 */
using UnityEngine;
using UniRx;

public class ClothC : Item
{
    [SerializeField]
    private GameObject clothB;

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        HideAndGetItem();
        clothB.GetComponent<BoxCollider2D>().enabled = true;
    }
}
