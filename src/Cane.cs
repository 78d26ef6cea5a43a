/*
 * Collects itself once, hiding its sprite and showing the child lampB; its follow-up action hands
 * over to the linked BrotherA3_4 through SetCane.
 */
using UnityEngine;
using UniRx;

public class Cane : Item
{
    private bool getItemFlag = false;

    [SerializeField]
    private BrotherA3_4 brother;
    
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        // This guard makes the pickup one-shot, so repeat clicks do nothing.
        if(getItemFlag)
        {
            return;
        }
        ItemManager.instance.GetItem(this);
        getItemFlag = true;
        HideSprite(true);
        transform.Find("lampB").gameObject.SetActive(true);
    }
    
    
    public override void NextOwnAction()
    {
        ExUtils.DebugYellow(this.name + ": NextOwnAction");
        brother.SetCane();
    }

}
