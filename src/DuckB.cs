/*
 * Clicking calls StageManager's Clear, then HideAndGetItem on this duck.
 */
using UnityEngine;
using UniRx;

public class DuckB : Item
{
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        StageManager.GetInstance().Clear();
        HideAndGetItem();
    }

}
