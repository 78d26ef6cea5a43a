/*
 * Clicking opens the window to windowB. If fanB is already showing, windowC is shown instead and
 * brotherA's MoveAnimation starts 0.2 s later.
 */
using UnityEngine;

public class WindowA : Item
{
    [SerializeField]
    private GameObject windowB;
    [SerializeField]
    private GameObject windowC;
    [SerializeField]
    private GameObject fanB;
    [SerializeField]
    private BrotherA3_1 brotherA;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        // windowB is always switched on first, then switched off again when fanB is active.
        DisableRenderColldier(true);
        windowB.SetActive(true);

        if (fanB.active)
        {
            windowB.SetActive(false);
            windowC.SetActive(true);

            LTSeq sequence = LeanTween.sequence();
            sequence.append(0.2f);
            sequence.append(() =>
            {
                brotherA.MoveAnimation();
            });
        }
    }
}
