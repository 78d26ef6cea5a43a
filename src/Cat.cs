/*
 * Clicking collects the cat; its follow-up action swaps brotherA's sprite for brotherB, triggers
 * game over and then restores both.
 */
using UnityEngine;
using UniRx;

public class Cat : Item
{
    [SerializeField]
    private GameObject brotherA;

    [SerializeField]
    private GameObject brotherB;
    
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        HideAndGetItem();
    }
    
    public override void NextOwnAction()
    {
        brotherA.GetComponent<SpriteRenderer>().enabled = false;
        brotherB.SetActive(true);
        // Invoke chains these calls by method name: GameOver runs at 0.7s and Recover 1.2s later,
        // 1.9s after this call.
        Invoke("GameOver", 0.7f);        
    }

    private void GameOver()
    {
        Main.Instance.GameOver();
        Invoke("Recover", 1.2f);
    }
    
    private void Recover()
    {
        brotherA.GetComponent<SpriteRenderer>().enabled = true;
        brotherB.SetActive(false);
    }
}
