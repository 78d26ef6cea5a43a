/*
 * Switches between its own sprite, crowdB and crowdC. Item 105 moves it to crowdB and shows
 * machoB; ChangeToC shows crowdC and triggers game over, and Recover then restores either the B
 * look or the base look depending on bFlag.
 */
using UnityEngine;
using UniRx;

public class Crowd : Item
{   
    private bool bFlag;

    [SerializeField]
    private GameObject machoB;

    public override void NextAction(Item item) 
    {
        if(item.id == 105)
        {
            ChangeToB();
            machoB.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    public void ChangeToB()
    {
        // The flag is set even when the sprite is already off, so Recover later returns to crowdB
        // rather than to the base sprite.
        bFlag = true;
        if(GetComponent<SpriteRenderer>().enabled)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            transform.Find("crowdB").gameObject.SetActive(true);
        }
    }

    public void ChangeToC()
    {
        if(GetComponent<SpriteRenderer>().enabled)
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
        transform.Find("crowdB").gameObject.SetActive(false);
        transform.Find("crowdC").gameObject.SetActive(true);            
        // Game over comes at 0.8s and Recover 1.2s after that, 2.0s from this call.
        Invoke("GameOver",0.8f);
    }

    private void GameOver()
    {
        Main.Instance.GameOver();
        Invoke("Recover",1.2f);
    }

    private void Recover()
    {
        transform.Find("crowdC").gameObject.SetActive(false);
        if(bFlag)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            transform.Find("crowdB").gameObject.SetActive(true);            
        }
        else
        {
            GetComponent<SpriteRenderer>().enabled = true;
            transform.Find("crowdB").gameObject.SetActive(false);            
        }
    }
}
