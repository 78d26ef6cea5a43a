/*
 * Clicking makes windowA visible again, lets the cloth take clicks through its collider, and fades
 * brotherC to 0.3 alpha over 0.1 s.
 */
using UnityEngine;

public class WindowD3_1 : Item
{
    [SerializeField]
    private WindowA windowA;
    [SerializeField]
    private GameObject cloth;
    [SerializeField]
    private GameObject brotherC;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        windowA.GetComponent<SpriteRenderer>().enabled = true;
        cloth.GetComponent<BoxCollider2D>().enabled = true;

        LeanTween.alpha(brotherC.gameObject, 0.3f, 0.1f);
    }
}
