/*
 * On click it fades out over 0.5 s, clears the stage and is collected.
 */
using UnityEngine;

public class Pen : Item
{

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("Pen: OnItemClicked");
        LeanTween.alpha(gameObject, 0.0f, 0.5f);
        StageManager.GetInstance().Clear();
        ItemManager.instance.GetItem (this);

    }
}
