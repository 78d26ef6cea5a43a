/*
 * Awake clears enableRight, so the centred stage disables its right button.
 */
using UnityEngine;

public class Stage3_3 : StageBase
{
    private void Awake()
    {
        enableRight = false;
    }

    void Start()
    {
    }
}
