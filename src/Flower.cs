/*
 * Clicking collects this item through the base fade-out path and then switches the linked brother
 * with ChangeToA.
 */
using UnityEngine;
using DG.Tweening;

using UniRx;

public class Flower : Item
{
    [SerializeField]
    private BrotherA4_5 brother;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        HideAndGetItem();
        brother.ChangeToA();
    }

}
