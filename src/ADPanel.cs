/*
 * Click tells main to PlayScreenOnHint and then deactivates this panel's GameObject, while Hide
 * only deactivates it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ADPanel : MonoBehaviour
{
    /// <summary>
    /// Must be set before Click runs, since Click calls it without a null check.
    /// </summary>
    public Main main;


    private void Start()
    {
    }

    void Update()
    {
    }

    public void Click()
    {
        main.PlayScreenOnHint();
        gameObject.SetActive(false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
