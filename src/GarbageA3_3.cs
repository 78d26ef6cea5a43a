/*
 * Clicking hides this object's sprite and collider and shows its child garbageB, then half a
 * second later deactivates brotherA and activates brotherC.
 */
using UnityEngine;
using DG.Tweening;
using UniRx;

public class GarbageA3_3 : Item
{
    [SerializeField]
    private GameObject brotherA;
    [SerializeField]
    private GameObject brotherC;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        LTSeq seq = LeanTween.sequence();
        seq.append(() =>{
            // The collider goes off too, so the object takes no further mouse clicks while the
            // sequence runs.
            DisableRenderColldier(true);
            transform.Find("garbageB").gameObject.SetActive(true);
        }) ;
        seq.append(0.5f);
        seq.append(()=>{
            brotherA.SetActive(false);
            brotherC.SetActive(true);
        });
    }
}
