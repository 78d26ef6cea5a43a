/*
 * On click it calls HideAndGetItem.
 */
using UnityEngine;

public class SPhone3_2 : Item {

    [SerializeField]
    private GameObject brotherA;

    [SerializeField]
    private GameObject brotherC;
    [SerializeField]
    private GameObject table;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        HideAndGetItem();
    }

    /// <summary>
    /// As its own action after use, it hides brotherA's sprite and disables its collider so
    /// brotherA can no longer be clicked. It then shows brotherC and the table.
    /// </summary>
    public override void NextOwnAction() {
        brotherA.GetComponent<SpriteRenderer>().enabled                         = false;
        brotherA.GetComponent<BoxCollider2D>().enabled                          = false;
        brotherC.SetActive(true);
        table.SetActive(true);
    }
  }
