/*
 * A click plays a failure: the tub's sprite and collider are switched off, BathtubD is shown, game
 * over is raised, and Recover undoes the swap 1.2 s later. OpenAnimation, called from outside,
 * steps from BathtubC to BathtubB with animationDelay between steps. At the BathtubB step it also
 * hides the centre pajamas and towel and reveals the brother and case objects.
 */
using UnityEngine;

public class BathtubA : Item
{
    [Space(3f)]
    [SerializeField]
    private GameObject BathtubB;
    [SerializeField]
    private GameObject BathtubC;
    [SerializeField]
    private GameObject BathtubD;
    [Space(3f)]
    [SerializeField]
    private GameObject pajamas_center;
    [SerializeField]
    private GameObject towel_center;
    [Space(3f)]
    [SerializeField]
    private GameObject brother;
    [Space(3f)]
    [SerializeField]
    private GameObject ccase;

    /// <summary>
    /// Seconds between the steps of OpenAnimation. At the default 0.3 s, BathtubC appears at 0.3 s,
    /// BathtubB at 0.6 s, and the last empty step ends at 0.9 s.
    /// </summary>
    [SerializeField]
    private float animationDelay = 0.3f;
    
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        BathtubD.SetActive(true);
        Main.Instance.GameOver();
        // Invoke finds Recover by its name string, so renaming that method stops the restore
        // without any compile error.
        Invoke("Recover", 1.2f);
        
    }

    private void Recover()
    {
        BathtubD.SetActive(false);
        GetComponent<SpriteRenderer>().enabled = true;
        GetComponent<BoxCollider2D>().enabled = true;
    }

    public void OpenAnimation()
    {
        ExUtils.DebugYellow(name + ": OpenAnimation");

        LTSeq seq = LeanTween.sequence();
        
        seq.append(animationDelay);
        seq.append(delegate ()
            {
                BathtubC.SetActive(true);
                // From here on, the tub's own sprite and collider stay off; nothing in
                // OpenAnimation turns them back on.
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<BoxCollider2D>().enabled = false;
            });
        seq.append(animationDelay);
        seq.append(delegate ()
            { 
                BathtubC.SetActive(false);
                pajamas_center.gameObject.SetActive(false);
                towel_center.gameObject.SetActive(false);
                BathtubB.SetActive(true);
                brother.gameObject.SetActive(true);
                ccase.gameObject.SetActive(true);
            });
        seq.append(animationDelay);
        seq.append(delegate ()
            {

            });
    }
}
