/*
 * When the bar receives an item, it shows towelbarB and swaps the duck for duckB, which then
 * slides into place.
 */
using UnityEngine;

public class TowelBar : Item
{
    [SerializeField]
    private GameObject towelbarB;
    [SerializeField]
    private GameObject duck;
    [SerializeField]
    private GameObject duckB;

    public override void NextAction(Item item)
    {
        towelbarB.SetActive(true);
        duck.SetActive(false);
        duckB.SetActive(true);

        LTSeq sequence = LeanTween.sequence();
        // A zero-duration tween snaps duckB to x = -1.03 before the one-second slide to -0.26.
        sequence.append(LeanTween.moveLocalX(duckB, -1.03f, 0.0f));
        sequence.append(() => {
            duckB.SetActive(true);
        });
        sequence.append(LeanTween.moveLocalX(duckB, -0.26f, 1.0f));
    }
}
