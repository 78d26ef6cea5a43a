using UnityEngine;

/// <summary>
/// On click it checks that both macho and brother are active. If so, it plays nerdA's normal
/// animation, which ends in a stage clear. If not, it plays the game-over variant, calls
/// Main.GameOver after 1 s and schedules Recover 1.2 s after that.
/// </summary>
public class PaintBtn : Item {

    [SerializeField]
    private NerdA nerdA;
    [SerializeField]
    private GameObject macho;
    [SerializeField]
    private GameObject brother;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        if (macho.active && brother.active) {
            nerdA.PlayAnimation ();
        } else {
            nerdA.PlayAnimation (true);
            Invoke("GameOver", 1.0f);
        }
    }

    private void GameOver()
    {
        Main.Instance.GameOver();
        Invoke("Recover", 1.2f);
    }

    private void Recover()
    {
    }
}
