/*
 * Using any item on it hides its sprite and activates the child MagicSquare.
 */
using UnityEngine;
using UniRx;

public class Carpet : Item
{
    public override void NextAction(Item item) 
    {   
        GetComponent<SpriteRenderer>().enabled = false;
        transform.Find("MagicSquare").gameObject.SetActive(true);
    }
    
}
