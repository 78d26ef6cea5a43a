/*
 * On click it clears the stage and deactivates itself only when ItemManager.GetItem returns true.
 */
using UnityEngine;

public class Razor : Item {

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        StageManager.GetInstance().Clear();
        if (ItemManager.instance.GetItem(this))
            gameObject.SetActive(false);
    }
}
