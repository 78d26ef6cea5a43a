/*
 * Clicking runs a one-second LeanTween sequence: at 0.5s cardboardB is deactivated, and at 1.0s
 * this sprite is hidden and cardboardB is activated, so cardboardB ends up shown in place of this
 * board.
 */
using UnityEngine;

public class CardBoardA : Item
{
    [SerializeField]
    private GameObject cardboardB;

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        
        LTSeq seq = LeanTween.sequence();
        seq.append(0.5f);
        seq.append(() => 
        {
            cardboardB.SetActive(false);
        });
        seq.append(0.5f);
        seq.append(() => 
        {
            GetComponent<SpriteRenderer>().enabled = false;
            cardboardB.SetActive(true);
        });
    }
}
