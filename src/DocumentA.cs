/*
 * Clicking shows documentB and brotherB, hides brotherA's sprite and disables itself, then
 * triggers game over after 0.7s.
 */
using UnityEngine;
using UniRx;

public class DocumentA : Item
{
    [SerializeField]
    private GameObject documentB;

    [SerializeField]
    private GameObject brotherA;

    [SerializeField]
    private GameObject brotherB;
    
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        DisableRenderColldier(true);
        documentB.SetActive(true);
        brotherB.SetActive(true);
        brotherA.GetComponent<SpriteRenderer>().enabled = false;
        LTSeq seq = LeanTween.sequence();
        seq.append(0.7f);
        seq.append(() => 
        {
            Main.Instance.GameOver();
            Invoke("Recover", 1.2f);
        });
    }

    /// <summary>
    /// Runs 1.2s after game over; it calls DisableRenderColldier(false) and hides documentB again.
    /// </summary>
    private void Recover()
    {
        DisableRenderColldier(false);
        documentB.SetActive(false);
    }
}
