/*
 * Clicking collects the hat through the base fade-out. The NextOwnAction hook then calls SetHat on
 * the linked brother.
 */
using UnityEngine;
using DG.Tweening;
using UniRx;

public class Hat : Item
{
    [SerializeField]
    private BrotherA3_4 brother;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
    }


    public override void NextOwnAction()
    {
        ExUtils.DebugYellow(name + ": NextOwnAction");
        brother.SetHat();
    }
}
