/*
 * Two-step floor hatch driven by the children UnderthefloorB and UnderthefloorC. A click opens B
 * from the closed state, and OpenDoor moves it on from B to C.
 */
using UnityEngine;

public class UnderthefloorA : Item
{
    [SerializeField]
    private GameObject CalloutC;
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        // Transform.Find searches direct children by name, so if a child is renamed it returns
        // null and .gameObject throws.
        GameObject underthefloorB = transform.Find("UnderthefloorB").gameObject;
        GameObject underthefloorC = transform.Find("UnderthefloorC").gameObject;

        if (!underthefloorB.active && !underthefloorC.active)
        {
            underthefloorB.SetActive(true);
        }
    }

    public void OpenDoor()
    {
        GameObject underthefloorB = transform.Find("UnderthefloorB").gameObject;
        GameObject underthefloorC = transform.Find("UnderthefloorC").gameObject;

        // Only the state with B open and C closed moves forward; a call in any other state does
        // nothing.
        if (underthefloorB.active && !underthefloorC.active)
        {
            underthefloorC.SetActive(true);
            underthefloorB.SetActive(false);
        }
    }
}
