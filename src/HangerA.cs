/*
 * When NextAction is called, hides this object's sprite and activates its child HangerB in its
 * place.
 */
using UnityEngine;
using DG.Tweening;

public class HangerA : Item
{

    public override void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");
        GetComponent<SpriteRenderer>().enabled = false;
        transform.Find("HangerB").gameObject.SetActive(true);
    }

}
