/*
 * The chair is hidden from Awake until any item is used on it, which turns its sprite on; the item
 * passed in is not checked.
 */
using UnityEngine;

public class ChairB : Item
{
    private SpriteRenderer renderer;
    
    [SerializeField]
    private Item letterSet;

    private void Awake()
    {
        renderer = GetComponent<SpriteRenderer>();
        renderer.enabled = false;
    } 

    public override void NextAction(Item item) 
    {
        ExUtils.DebugYellow("ChairB: NextAction");
        renderer.enabled = true;
    }
}
