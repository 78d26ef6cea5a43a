/*
 * Clicking shows windowD, waits 0.7 s, triggers game over, then hides windowD 1.2 s later.
 */
using UnityEngine;

public class WindowB3_1 : Item
{
    [SerializeField]
    private GameObject windowD;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        windowD.SetActive(true);
        // GameOverAction and Recover are reached only by name through Invoke, so their names must
        // match.
        Invoke("GameOverAction", 0.7f);
    }

    private void GameOverAction()
    {
        Main.Instance.GameOver();
        Invoke("Recover", 1.2f);
    }

    private void Recover()
    {
        windowD.SetActive(false);
    }
}
