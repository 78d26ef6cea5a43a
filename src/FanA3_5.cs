/*
 * Once hangerB is active and no tween is running on this object, clicking hides the fan sprite and
 * flickers between fanB and fanC, then restores the sprite and swaps hangerB for hangerC.
 */
using UnityEngine;
using UniRx;

public class FanA3_5 : Item
{
    [SerializeField]
    private GameObject hangerB;   //中間のハンガー
    [SerializeField]
    private GameObject hangerC;   //左右の

    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        
        if(LeanTween.isTweening(gameObject))
        {
            return;
        }

        // The animation ends by deactivating hangerB, so later clicks stop here unless something
        // activates hangerB again.
        if(hangerB.active == false)
        {
            return;
        }

        FanAnimation();        
    }

    
    private void FanAnimation()
    {
        GameObject fanB = transform.Find("fanB").gameObject;
        GameObject fanC = transform.Find("fanC").gameObject;
        GetComponent<SpriteRenderer>().enabled = false;

        LTSeq seq = LeanTween.sequence();
        // Three passes of 0.2s on fanB plus 0.2s on fanC mean the final step runs after 1.2s.
        for(int i = 0; i < 3; i++)
        {
            seq.append(() =>
            {
                fanB.SetActive(true);
                fanC.SetActive(false);
            });
            seq.append(0.2f);
            seq.append(() =>
            {
                fanB.SetActive(false);
                fanC.SetActive(true);
            });
            seq.append(0.2f);
        }
        
        seq.append(()=>
        {
            fanB.SetActive(false);
            fanC.SetActive(false);
            GetComponent<SpriteRenderer>().enabled = true;
            hangerB.SetActive(false);
            hangerC.SetActive(true);
        });
    }
}
