/*
 * Clicking hides this object and shows tvC, which is the state that Tel waits for.
 */
using UnityEngine;

public class TvB : Item
{
    [SerializeField]
    private GameObject tvC;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        gameObject.SetActive(false);
        tvC.SetActive(true);
    }
}
