/*
 * On click it calls HideAndGetItem. As its own action after use, it activates the scissors object.
 */
using UnityEngine;

public class Shredder : Item {


    [SerializeField]
    private Scissors scissors;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
    }

    public override void NextOwnAction()
    {
        ExUtils.DebugYellow(name + ": NextOwnAction");
        scissors.gameObject.SetActive (true);
    }
}
