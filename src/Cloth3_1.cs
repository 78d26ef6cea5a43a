/*
 * The cloth can be taken only after EnableItem is called; taking it calls StageManager's Clear and
 * then HideAndGetItem.
 */
using UnityEngine;
using UniRx;

public class Cloth3_1 : Item
{
    [SerializeField]
    private BrotherA3_1 brotherA;

    private bool enableItem = false;

    public void EnableItem()
    {
        enableItem = true;
    }
    
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        if(enableItem)
        {
            StageManager.GetInstance().Clear();
            HideAndGetItem();
        }
        else
        {
            // Game over is scheduled only when MoveBackAnimation returns true: it comes at 1.0s,
            // and brotherA.Recover follows 1.2s after that.
            if(brotherA.MoveBackAnimation())
            {
                Invoke("GameOverAction", 1.0f);
            }
        }
    }

    private void GameOverAction()
    {
        Main.Instance.GameOver();
        Invoke("Recover", 1.2f);
    }

    private void Recover()
    {
        brotherA.Recover();
    }
}
