/*
 * A click hides this brother, shows brotherB and raises game over after 0.5 s, and Recover
 * reverses the swap 1.2 s after that. Using any item on it instead hides it and shows brotherC;
 * that path schedules no recovery.
 */
using UnityEngine;

public class BrotherA2_3 : Item
{
    [SerializeField]
    private GameObject brotherB;
    [SerializeField]
    private GameObject brotherC;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        DisableRenderColldier(true);
        brotherB.SetActive(true);
        LTSeq seq = LeanTween.sequence();
        seq.append(0.5f);
        seq.append(delegate ()
        {
            Main.Instance.GameOver();
            Invoke("Recover", 1.2f);
        });
    }

    private void Recover()
    {
        brotherB.SetActive(false);
        DisableRenderColldier(false);
    }

    public override void NextAction(Item item)
    {
        DisableRenderColldier(true);
        brotherC.SetActive(true);
    }
}
