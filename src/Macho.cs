/*
 * When an item with id 52, 53 or 54 is used on it, it takes one point from the linked HP. It then
 * hides its sprite and shows child dumbbellB for 0.7 s before reverting. Items with any other id
 * have no effect.
 */
using UnityEngine;

public class Macho : Item
{

    [SerializeField]
    private HP hp;

    public override void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");
        if (item.id == 52 || item.id == 53 || item.id == 54) {
            hp.MinusPoints(1);
            DumbellAnimation();

        }
    }

    private void DumbellAnimation()
    {
        var seq = LeanTween.sequence(true);
        seq.append(() => {
            HideSprite(true);
            transform.Find("dumbbellB").gameObject.SetActive(true);
        });
        seq.append(0.7f);

        seq.append(() => {
            HideSprite(false);
            transform.Find("dumbbellB").gameObject.SetActive(false);
        });
    }
}
