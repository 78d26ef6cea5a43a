/*
 * On click it deactivates itself, activates the LaundryB object and passes itself to
 * ItemManager.GetItem.
 */
using UnityEngine;

public class LaundryA : Item {

    [SerializeField]
    private GameObject LaundryB;
    [SerializeField]
    private GameObject LaundryC;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        gameObject.SetActive(false);
        LaundryB.SetActive(true);
        ItemManager.instance.GetItem(this);
    }

}
