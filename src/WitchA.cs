/*
 * Shows witchB in place of this witch and triggers game over 0.7 s later. Recover restores both
 * 1.2 s after that.
 */
using UnityEngine;

public class WitchA : Item
{
    [SerializeField]
    private GameObject witchB;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        GameOverAction();
    }

    /// <summary>
    /// This method is public, so the sequence can also start without a click.
    /// </summary>
    public void GameOverAction()
    {
        LTSeq sequence = LeanTween.sequence();
        sequence.append(() =>
        {
            DisableRenderColldier(true);
            witchB.SetActive(true);
        });
        sequence.append(0.7f);
        sequence.append(() => {
            Main.Instance.GameOver();
            Invoke("Recover", 1.2f);
        });
    }

    private void Recover()
    {
        witchB.SetActive(false);
        DisableRenderColldier(false);
    }
}
