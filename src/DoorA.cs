/*
 * Clicking replaces this door with doorB and calls game over at once; using any item on it
 * replaces it with doorC instead.
 */
using UnityEngine;

public class DoorA : Item
{
    [SerializeField]
    private GameObject doorB;
    [SerializeField]
    private GameObject doorC;
    [SerializeField]
    private GameObject chair;

    public override void NextAction(Item item) 
    {   
        // Any item triggers this swap, because its id is not examined.
        this.gameObject.SetActive(false);
        doorC.gameObject.SetActive(true);
    }

    private void ClearItem()
    {
        Main.Instance.ClearScreenShow(null);
    }
    
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow("DoorA: OnItemClicked");
        this.gameObject.SetActive(false);
        doorB.gameObject.SetActive(true);
        Main.Instance.GameOver();
    }
}
