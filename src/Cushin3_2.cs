/*
 * Clicking activates sPhone first and then calls HideAndGetItem on this cushion.
 */
using UnityEngine;
using UniRx;

public class Cushin3_2 : Item
{
    private bool getItemFlg;

    [SerializeField]
    private GameObject sPhone;
    
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        sPhone.SetActive(true);
        HideAndGetItem();
    }
}
