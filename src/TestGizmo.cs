/*
 * Empty component: its Start and Update hooks run but change nothing.
 */
using UnityEngine;

public class TestGizmo : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
