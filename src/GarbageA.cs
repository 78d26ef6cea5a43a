/*
 * Clicking hides this object and activates garbageB, so the two objects swap places in the scene.
 */
using UnityEngine;
using DG.Tweening;

using UniRx;

public class GarbageA : Item
{
    [SerializeField]
    private GameObject garbageB;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("GarbageA: OnItemClicked");

        gameObject.SetActive(false);
        garbageB.gameObject.SetActive(true);
    }

}
