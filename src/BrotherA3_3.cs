/*
 * A click shows brotherB and calls DisableRenderColldier(true), then raises game over 0.6 s later.
 * Recover undoes both changes 1.2 s after that.
 */
using UnityEngine;

public class BrotherA3_3 : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        transform.Find("brotherB").gameObject.SetActive(true);
        DisableRenderColldier(true);
        Invoke("GameOver", 0.6f);
    }

    private void GameOver()
    {
        Main.Instance.GameOver();
        Invoke("Recover", 1.2f);
    }

    private void Recover()
    {
        transform.Find("brotherB").gameObject.SetActive(false);
        DisableRenderColldier(false);
    }
}
