/*
 * A click deactivates this brother, shows brotherB and raises game over 0.6 s later. Using any
 * item on it instead deactivates it and reveals brotherC and the pen, with no game over.
 */
using UnityEngine;

public class BrotherA : Item
{
    [SerializeField]
    private GameObject brotherB;
    [SerializeField]
    private GameObject brotherC;
    [SerializeField]
    private GameObject pen;
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        gameObject.SetActive(false);
        brotherB.SetActive(true);
        Invoke("GameOver", 0.6f);
    }

    /// <summary>
    /// Reached only by name through Invoke in OnItemClicked.
    /// </summary>
    private void GameOver()
    {
        Main.Instance.GameOver();
    }

    public override void NextAction(Item item)
    {
        ExUtils.DebugCyan("BrotherA: NextAction");
        gameObject.SetActive(false);
        brotherC.SetActive(true);
        pen.SetActive(true);
    }
}
