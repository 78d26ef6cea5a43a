/*
 * Awake clears enableRight, and SetItemSize passes 4 to ItemManager.SetMaxItems instead of the
 * base 5.
 */
using UnityEngine;

public class Stage2_2 : StageBase
{
    private void Awake()
    {
        enableRight = false;
    }

    void Start()
    {
    }

    public override void SetItemSize() {
        ExUtils.DebugYellow("Stage2_2: SetItemSize");
        ItemManager.instance.SetMaxItems(4);
    }
}
