/*
 * Awake changes no flag, so all three sides keep their default on.
 */
using UnityEngine;

public class Stage1_5 : StageBase
{
    private void Awake()
    {
    }

    void Start()
    {
    }
}
