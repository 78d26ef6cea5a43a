/*
 * On click it deactivates itself, activates the LaundryC object and passes itself to
 * ItemManager.GetItem.
 */
using UnityEngine;

public class LaundryB : Item {

    [SerializeField]
    private GameObject LaundryA;
    [SerializeField]
    private GameObject LaundryC;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        
        gameObject.SetActive(false);
        LaundryC.SetActive(true);

        ItemManager.instance.GetItem(this);
    }
}
