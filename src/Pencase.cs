/*
 * On click it fades out over 0.5 s and is collected through ItemManager.
 */
using UnityEngine;
using DG.Tweening;

public class Pencase : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("Pencase: OnItemClicked");
        LeanTween.alpha(gameObject, 0.0f, 0.5f);
        ItemManager.instance.GetItem (this);

    }

}
