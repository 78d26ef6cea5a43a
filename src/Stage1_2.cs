/*
 * Awake clears enableLeft, so the centred stage disables its left button.
 */
using UnityEngine;

public class Stage1_2 : StageBase
{
    private void Awake()
    {
        enableLeft = false;
    }

    void Start()
    {
    }
}
