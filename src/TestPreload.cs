/*
 * Empty component whose Start does nothing; attaching it has no effect.
 */
using UnityEngine;

public class TestPreload : MonoBehaviour
{
    void Start()
    {
    }
}
