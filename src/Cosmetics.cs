/*
 * Reacts only while crowdB is active and only to item id 65, playing a short display of NerdA and
 * then NerdB.
 */
using UnityEngine;

public class Cosmetics : Item
{
    [SerializeField]
    private GameObject crowdB;

    public override void NextAction(Item item) 
    {   
        if(!crowdB.active)
        {
            return;
        }
        // Timeline: NerdA appears at 0s, is swapped for NerdB at 0.5s, and NerdB is hidden at
        // 1.5s.
        if(item.id == 65)
        {
            transform.Find("NerdA").gameObject.SetActive(true);
            Invoke("EnableNerdB", 0.5f);
            Invoke("DisableNerdAB", 1.5f);
        }
    }

    private void EnableNerdB()
    {
        transform.Find("NerdB").gameObject.SetActive(true);
        transform.Find("NerdA").gameObject.SetActive(false);
    }

    private void DisableNerdAB()
    {
        transform.Find("NerdB").gameObject.SetActive(false);    
    }
}
