/*
 * Clicking fades the towel out and hands it to ItemManager. NextOwnAction then shows towel_center
 * and, if pajamas_center is also showing, starts the bathtub's OpenAnimation.
 */
using UnityEngine;

public class TowelRight : Item
{
    [SerializeField]
    private BathtubA bathtubA;
    [SerializeField]
    private GameObject pajamas_center;
    [SerializeField]
    private GameObject towel_center;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        LeanTween.alpha(gameObject, 0.0f, 0.5f);
        ItemManager.instance.GetItem(this, false);
    }

    public override void NextOwnAction()
    {
        ExUtils.DebugYellow(name + ": NextOwnAction");

        gameObject.SetActive(false);
        towel_center.gameObject.SetActive(true);

        // towel_center was enabled just above, so in practice only pajamas_center decides whether
        // the bath opens.
        if (towel_center.gameObject.active && pajamas_center.gameObject.active)
        {
            bathtubA.OpenAnimation();
        }
    }
}
