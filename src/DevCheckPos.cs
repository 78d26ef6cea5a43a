/*
 * Hides its GameObject as soon as Unity calls Awake on the component.
 */
using UnityEngine;

public class DevCheckPos : MonoBehaviour
{
    private void Awake()
    {
        this.gameObject.SetActive(false);
    }
}
