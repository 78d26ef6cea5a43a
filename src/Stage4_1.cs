/*
 * Awake clears enableRight, so the centred stage disables its right button.
 */
using UnityEngine;

public class Stage4_1 : StageBase
{
    private void Awake()
    {
        enableRight = false;
    }

    void Start()
    {
    }
}
