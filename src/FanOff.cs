/*
 * Clicking turns fanA on and fanB and fanC off, hides fanA0's sprite, then schedules the brother's
 * GameOverAnimation at 0.2s and game over at 0.5s.
 */
using UnityEngine;
using UniRx;

public class FanOff : Item
{
    [SerializeField]
    private GameObject fanA0;

    [SerializeField]
    private GameObject fanA;

    [SerializeField]
    private GameObject fanB;

    [SerializeField]
    private GameObject fanC;

    [SerializeField]
    private BrotherA3_5 brother;

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        fanA.SetActive(true);
        fanB.SetActive(false);
        fanC.SetActive(false);
        fanA0.GetComponent<SpriteRenderer>().enabled = false;
        // Both timers start from this click, so the brother animation has 0.3s before Main's
        // GameOver runs.
        Invoke("BrotherAnimation", 0.2f);
        Invoke("GameOver", 0.5f);
    }

    private void GameOver()
    {
        Main.Instance.GameOver();
    }
    
    private void BrotherAnimation()
    {
        brother.GameOverAnimation();
    }
}
