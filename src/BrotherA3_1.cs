/*
 * Coordinates two helper figures. MoveAnimation hides this sprite and starts brotherC's walk, and
 * MoveBackAnimation starts brotherE's walk only while brotherC is active and enabled, returning
 * whether it did. Recover deactivates brotherE.
 */
using UnityEngine;

public class BrotherA3_1 : Item
{
    [SerializeField]
    private BrotherC3_1 brotherC;
    [SerializeField]
    private BrotherE3_1 brotherE;

    public void MoveAnimation()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        brotherC.gameObject.SetActive(true);
        brotherC.MoveAnimation();
    }

    public bool MoveBackAnimation()
    {
        if (brotherC.isActiveAndEnabled)
        {
            brotherE.MoveAnimation();
            return true;
        }
        return false;
    }

    public void Recover()
    {
        brotherE.gameObject.SetActive(false);
    }
}
