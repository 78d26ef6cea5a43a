using UnityEngine;

/// <summary>
/// When an item is used on it, it calls HideSprite(false) and does nothing else.
/// </summary>
public class Macho4_5 : Item {

    public override void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");
        HideSprite (false);

    }
}
