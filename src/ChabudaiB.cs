/*
 * Reacts to used items by id: 62 turns its sprite on, while 63 and 64 show the macho and brother
 * children only once that sprite is on, so 62 must be used first.
 */
using System;
using UnityEngine;
using UniRx;

public class ChabudaiB : Item
{
    public override void NextAction(Item item) 
    {
        ExUtils.DebugYellow(this.name + ": NextAction");
        if(item.id == 62)
        {
            try
            {
                GetComponent<SpriteRenderer>().enabled = true;
            }
            catch(Exception)
            {
                
            }
        }
        else if(item.id == 63)
        {
            // Example: using item 63 before item 62 finds the sprite disabled and changes nothing.
            if(GetComponent<SpriteRenderer>().enabled == true)
            {
                transform.Find("macho").gameObject.SetActive(true);
            }
        }
        else if(item.id == 64)
        {
            if(GetComponent<SpriteRenderer>().enabled == true)
            {
                transform.Find("brother").gameObject.SetActive(true);
            }
        }
    } 
}
