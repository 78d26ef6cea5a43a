/*
 * Reacts to items according to which speech callout is showing; each callout is shown only after
 * InitCallout has hidden all three. Item 48 shows CalloutB, and SetFan, called from outside, shows
 * CalloutC. Item 49 then decides the outcome. Without CalloutC, it raises game over and gives
 * sphone back silently through ItemManager. With CalloutC, it shows brotherB, hides the callouts
 * and clears the stage 0.6 s later.
 */
using UnityEngine;

public class BrotherA4_1 : Item
{
    [SerializeField]
    private Sphone sphone;

    public override void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");
        if (item.id == 48)
        {
            InitCallout();
            CalloutB();
        }
        if (item.id == 49)
        {
            // Only an active CalloutC counts: CalloutB, or no callout at all, leads to game over.
            if (!transform.Find("CalloutC").gameObject.active)
            {
                GameOver();
                ItemManager.instance.GetItemSilent(sphone);
            }
            else
            {
                HideSprite(true);
                transform.Find("brotherB").gameObject.SetActive(true);
                InitCallout();
                // InitCallout runs before the delayed clear, so no callout remains visible over
                // brotherB.
                Invoke("GameClear", 0.6f);
            }
        }
    }

    private void GameOver()
    {
        Main.Instance.GameOver();
    }

    private void GameClear()
    {
        StageManager.Instance.Clear();
        Main.Instance.ClearScreenShow(null);
    }

    public void SetFan()
    {
        InitCallout();
        CalloutC();
    }

    private void InitCallout()
    {
        GameObject goA = transform.Find("CalloutA").gameObject;
        GameObject goB = transform.Find("CalloutB").gameObject;
        GameObject goC = transform.Find("CalloutC").gameObject;

        goA.SetActive(false);
        goB.SetActive(false);
        goC.SetActive(false);
    }
    private void CalloutA()
    {
        transform.Find("CalloutA").gameObject.SetActive(true);
    }
    private void CalloutB()
    {
        transform.Find("CalloutB").gameObject.SetActive(true);
    }
    private void CalloutC()
    {
        transform.Find("CalloutC").gameObject.SetActive(true);
    }
}
