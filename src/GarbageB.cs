/*
 * Clicking hides this object and flips garbageA's active state, so an inactive garbageA becomes
 * active and an active one becomes inactive.
 */
using UnityEngine;
using DG.Tweening;

using UniRx;

public class GarbageB : Item
{
    [SerializeField]
    private GameObject garbageA;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("GarbageB: OnItemClicked");

        gameObject.SetActive(false);
        garbageA.gameObject.SetActive(!garbageA.gameObject.active);
    }

}
