/*
 * A click fades the broom to zero alpha over 0.5 s and passes it to ItemManager with GetItem(this,
 * false).
 */
using UnityEngine;

public class Broom : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("Broom: OnItemClicked");
        LeanTween.alpha (gameObject, 0f, 0.5f);
        ItemManager.instance.GetItem (this, false);
    }
}
