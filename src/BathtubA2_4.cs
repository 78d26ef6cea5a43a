/*
 * A click hides this tub with DisableRenderColldier(true) and shows BathtubB2_4. Game over is
 * raised 0.7 s later, and Recover reverses both changes 1.2 s after that.
 */
using UnityEngine;

public class BathtubA2_4 : Item
{
    [SerializeField]
    private GameObject BathtubB2_4;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        LTSeq seq = LeanTween.sequence();
        seq.append(delegate ()
        {
            DisableRenderColldier(true);
            BathtubB2_4.SetActive(true);
        });
        seq.append(0.7f);
        seq.append(delegate ()
        {
            Main.Instance.GameOver();
            // Recover is scheduled inside the delayed step, so the restore happens 1.9 s after the
            // click.
            Invoke("Recover", 1.2f);
        });
    }

    private void Recover()
    {
        BathtubB2_4.SetActive(false);
        DisableRenderColldier(false);
    }
}
