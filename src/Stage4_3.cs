/*
 * Right side off; when disabled, clears ChabutaiA.instance if one exists.
 */
using UnityEngine;

public class Stage4_3 : StageBase
{
    private void Awake()
    {
        enableRight = false;
    }

    void OnDisable()
    {
        if (ChabutaiA.instance != null) {
            ChabutaiA.instance.Clear();
        }
    }
}
