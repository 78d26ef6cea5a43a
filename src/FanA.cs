/*
 * Clicking toggles fanB; when fanB is already active, the click hides it and calls
 * DisableRenderColldier(false).
 */
using UnityEngine;
using UniRx;

public class FanA : Item
{
    [SerializeField]
    private GameObject fanB;

    [SerializeField]
    private GameObject windowB;

    [SerializeField]
    private GameObject windowC;

    [SerializeField]
    private BrotherA3_1 brotherA;

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");

        // An active fanB makes this click revert the fan and return before the windows are
        // touched.
        if(fanB.active)
        {
            fanB.SetActive(false);
            DisableRenderColldier(false);
            return;
        }
        DisableRenderColldier(true);
        fanB.SetActive(true);
        
        // Only when windowB is showing does turning the fan on swap it for windowC, call MoveLeft
        // and start brotherA's MoveAnimation 0.2s later.
        if(windowB.active)
        {
            windowB.SetActive(false);
            windowC.SetActive(true);
            StageManager.GetInstance().MoveLeft();
            LTSeq seq = LeanTween.sequence();
            seq.append(0.2f);
            seq.append(() => 
            {
                brotherA.MoveAnimation();
            });
        }
    }
}
