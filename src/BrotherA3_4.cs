/*
 * Tracks three outfit flags (cape, cane and hat), set by outside calls, and shows the child object
 * matching the current combination. SetWear first clears every outfit child through InitWear, then
 * activates exactly one child for the seven non-empty combinations; with no flags set, it shows
 * the plain sprite. Wearing all three also enables shoesA and swaps carpet for carpet2. A click or
 * item 41 shows a failure pose and raises game over, and Recover rebuilds the outfit from the
 * flags 1.2 s later.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class BrotherA3_4 : Item
{
    /// <summary>
    /// These flags are only ever set to true, in SetCape, SetCane and SetHat; nothing in this class
    /// resets them.
    /// </summary>
    private bool cape;
    private bool cane;
    private bool hat;

    [SerializeField]
    private ShoesA shoesA;

    [SerializeField]
    private GameObject carpet;
    [SerializeField]
    private GameObject carpet2;

    public override void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");
        if (item.id == 41)
        {
            // Clears all outfit children first, so brotherD is the only pose shown during the
            // failure.
            InitWear();
            HideSprite(true);
            transform.Find("brotherD").gameObject.SetActive(true);
            Invoke("GameOver", 0.6f);
        }
    }

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        InitWear();
        HideSprite(true);
        transform.Find("brotherB").gameObject.SetActive(true);
        Invoke("GameOver", 0.3f);
    }

    private void GameOver()
    {
        Main.Instance.GameOver();
        Invoke("Recover", 1.2f);
    }

    private void Recover()
    {
        // Rebuilding from the flags brings back whatever combination was worn before the failure,
        // not the bare sprite.
        SetWear();
    }

    public void SetCape()
    {
        cape = true;
        SetWear();
    }
    public void SetCane()
    {
        cane = true;
        SetWear();
    }
    public void SetHat()
    {
        hat = true;
        SetWear();
    }

    private void InitWear()
    {
        transform.Find("brotherB").gameObject.SetActive(false);
        transform.Find("brotherC").gameObject.SetActive(false);
        transform.Find("brotherD").gameObject.SetActive(false);
        transform.Find("brotherE").gameObject.SetActive(false);
        transform.Find("brotherF").gameObject.SetActive(false);
        transform.Find("brotherF").gameObject.SetActive(false);
        transform.Find("brotherG").gameObject.SetActive(false);

        transform.Find("Cape_Cane").gameObject.SetActive(false);
        transform.Find("hat_Cane").gameObject.SetActive(false);
        transform.Find("Cape_hat").gameObject.SetActive(false);
    }

    private void SetWear()
    {
        InitWear();
        // Example: after SetHat and SetCane, hat and cane are true and cape is false, so only the
        // hat_Cane branch matches and that child is shown.
        if (!hat && !cape && !cane)
        {
            GetComponent<SpriteRenderer>().enabled = true;
            return;
        }
        GetComponent<SpriteRenderer>().enabled = false;

        // Besides brotherC, the full set enables shoesA and swaps carpet for carpet2. InitWear
        // does not touch the carpets, so that swap stays in place after later calls.
        if (hat && cape && cane)
        {
            transform.Find("brotherC").gameObject.SetActive(true);
            shoesA.EnableItem();

            carpet.SetActive(false);
            carpet2.SetActive(true);
        }
        if (!hat && !cape && cane)
        {
            transform.Find("brotherE").gameObject.SetActive(true);
        }
        if (hat && !cape && !cane)
        {
            transform.Find("brotherF").gameObject.SetActive(true);
        }
        if (!hat && cape && !cane)
        {
            transform.Find("brotherG").gameObject.SetActive(true);
        }
        if (!hat && cape && cane)
        {
            transform.Find("Cape_Cane").gameObject.SetActive(true);
        }
        if (hat && cape && !cane)
        {
            transform.Find("Cape_hat").gameObject.SetActive(true);
        }
        if (hat && !cape && cane)
        {
            transform.Find("hat_Cane").gameObject.SetActive(true);
        }
    }
}
