/*
 * Turns the telephone into its telB state, but only after tvC has been shown. Half a second later
 * it reveals cardboardA.
 */
using UnityEngine;

public class Tel : Item
{
    [SerializeField]
    private GameObject telB;
    [SerializeField]
    private GameObject cardboardA;
    [SerializeField]
    private GameObject cardboardB;
    [SerializeField]
    private GameObject tvC;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        // Clicks do nothing until tvC is active; TvB is what turns tvC on.
        if (!tvC.active)
        {
            return;
        }

        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;

        telB.SetActive(true);

        // The 0.5 s wait runs before cardboardA's object and its renderer are switched on.
        LTSeq sequence = LeanTween.sequence();
        sequence.append(0.5f);
        sequence.append(() => {
            cardboardA.SetActive(true);
            cardboardA.GetComponent<SpriteRenderer>().enabled = true;
        });
    }
}
