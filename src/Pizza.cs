/*
 * On click it fades out over 0.5 s and is collected.
 */
using UnityEngine;
using DG.Tweening;

public class Pizza : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("Pizza: OnItemClicked");
        LeanTween.alpha(gameObject, 0.0f, 0.5f);
        ItemManager.instance.GetItem (this);

    }

}
