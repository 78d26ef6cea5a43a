/*
 * On click it hides its sprite and activates child refrigeratorB.
 */
using UnityEngine;

public class RefrigeratorA4_1 : Item {

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideSprite(true);
        transform.Find("refrigeratorB").gameObject.SetActive(true);
    }
}
