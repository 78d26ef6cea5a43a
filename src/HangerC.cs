/*
 * Clicking collects this item and re-enables the sprite renderer of its parent object.
 */
using UnityEngine;
using DG.Tweening;

public class HangerC : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
        transform.parent.GetComponent<SpriteRenderer>().enabled = true;
    }

}
