/*
 * Awake clears enableLeft, so the centred stage disables its left button.
 */
using UnityEngine;

public class Stage1_1 : StageBase
{
    private void Awake()
    {
        enableLeft = false;
    }
}
