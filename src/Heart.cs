/*
 * Clicking deactivates the heart immediately and hands it to ItemManager, without the fade or
 * acceptance check used by HideAndGetItem.
 */
using UnityEngine;
using DG.Tweening;

public class Heart : Item
{
    protected override void OnItemClicked()
    {

        ExUtils.DebugYellow("Heart: OnItemClicked");

        gameObject.SetActive(false);
        ItemManager.instance.GetItem(this);

    }
}
