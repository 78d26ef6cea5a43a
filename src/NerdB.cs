using UnityEngine;

/// <summary>
/// Reacts to items used on it: an item with id 66 makes its sprite visible, and any other id
/// triggers game over.
/// </summary>
public class NerdB : Item {

    public override void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");
        if (item.id == 66) {
            if (GetComponent<SpriteRenderer>().enabled == false) {
                GetComponent<SpriteRenderer>().enabled = true;
            }
        } else {
            Main.Instance.GameOver();
        }
    }
}
