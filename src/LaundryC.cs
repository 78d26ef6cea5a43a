/*
 * On click it deactivates itself, shows the razor and enables cago_front's BoxCollider2D so that
 * object becomes clickable. It then passes itself to ItemManager.GetItem.
 */
using UnityEngine;

public class LaundryC : Item {

    [SerializeField]
    private GameObject razor;
    [SerializeField]
    private GameObject cago_front;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        
        gameObject.SetActive(false);
        razor.SetActive(true);
        cago_front.GetComponent<BoxCollider2D>().enabled = true;
        ItemManager.instance.GetItem(this);
    }

}
