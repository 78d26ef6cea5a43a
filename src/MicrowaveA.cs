/*
 * When an item is used on it, it swaps itself for microwaveB and enables sackA's collider. It also
 * replaces brotherA with brotherC and, 0.4 s later, calls brotherC.MoveStart.
 */
using UnityEngine;

public class MicrowaveA : Item
{

    [SerializeField]
    private GameObject microwaveB;
    [SerializeField]
    private GameObject sackA;

    [SerializeField]
    private GameObject brotherA;

    [SerializeField]
    private BrotherC brotherC;

    public override void NextAction(Item item)
    {
        ExUtils.DebugCyan("MicrowaveA: NextAction");
            
        gameObject.SetActive(false);
        microwaveB.SetActive(true);
        sackA.GetComponent<BoxCollider2D>().enabled = true;
        brotherA.gameObject.SetActive(false);
        brotherC.gameObject.SetActive(true);

        // The delay lets brotherC appear before it starts moving.
        var seq  = LeanTween.sequence ();
        seq.append (0.4f);
        seq.append (() => {
            brotherC.MoveStart();
        });
    }
}
