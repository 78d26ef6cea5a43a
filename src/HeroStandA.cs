/*
 * Holds two flags, flower and loveletter, set by NextAction from item ids 68 and 69, and picks the
 * child sprite that shows the hero for each of the four flag combinations. InitWear shows the main
 * sprite and hides every child variant, and ChangeWear calls it and then shows at most one stand
 * variant. The walking, success, failure and down animations call InitWear and HideSprite first,
 * so only the child they activate is visible. The walk cycles end with ChangeWear to return to a
 * standing pose, and AllIn reports whether both flags are set.
 */
using UnityEngine;
using DG.Tweening;

public class HeroStandA : Item
{

	private bool loveletter = false;
    private bool flower = false;

    public bool AllIn()
    {
        if(loveletter && flower)
        {
            return true;
        }
        return false;
    }

    public override void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");
        // Both checks run independently; each id only sets its flag, and nothing in this class
        // clears one.
        if(item.id == 68)
        {
            flower = true;
            ChangeWear();
        }

        if (item.id == 69)
        {
            loveletter = true;
            ChangeWear();
        }
    }

    public void SuccessAnimation()
    {
        InitWear();
        HideSprite();

        transform.Find("hero_success").gameObject.SetActive(true);
    }

    public void FailAnimation()
    {
        InitWear();
        HideSprite();
        // With both flags set no branch matches and only the hidden main sprite remains; GoBtn4_5
        // calls this only when AllIn is false.
        if (!flower && !loveletter)
        {
            transform.Find("hero_fail").gameObject.SetActive(true);
        }
        else if(!flower && loveletter)
        {
            transform.Find("hero_fail_letter").gameObject.SetActive(true);
        }
        else if (flower && !loveletter)
        {
            transform.Find("hero_fail_flower").gameObject.SetActive(true);
        }
    }

    public void DownAnimation()
    {
        InitWear();
        HideSprite();

        transform.Find("heroDownUnder").gameObject.SetActive(true);
        // Fades the down pose to fully transparent over 0.3 s right after it is shown.
        LeanTween.alpha(transform.Find("heroDownUnder").gameObject, 0, 0.3f);
    }

    public void WalkingAnimation(float dur)
    {
        GameObject walk1 = transform.Find("herowalkingA_1").gameObject;
        GameObject walk2 = transform.Find("herowalkingA_2").gameObject;
        // The three checks are mutually exclusive; with neither flag set, the A pair chosen above
        // stays.
        if (loveletter && flower)
        {
            walk1 = transform.Find("herowalkingB_1").gameObject;
            walk2 = transform.Find("herowalkingB_2").gameObject;
        }

        if (!loveletter && flower)
        {
            walk1 = transform.Find("herowalkingC_1").gameObject;
            walk2 = transform.Find("herowalkingC_2").gameObject;
        }

        if (loveletter && !flower)
        {
            walk1 = transform.Find("herowalkingD_1").gameObject;
            walk2 = transform.Find("herowalkingD_2").gameObject;
        }

        // There are four waits of dur / 5 each, so the cycle ends at 0.8 × dur; with 2.0 s the
        // hero re-dresses at 1.6 s.
        float d = dur / 5.0f;

        LTSeq seq = LeanTween.sequence();
        seq.append(() => {
            InitWear();
            HideSprite();
            walk1.SetActive(true);
        });
        seq.append(d);
        seq.append(() => {
            walk1.SetActive(false);
            walk2.SetActive(true);
        });
        seq.append(d);
        seq.append(() => {
            walk1.SetActive(true);
            walk2.SetActive(false);
        });
        seq.append(d);
        seq.append(() => {
            walk1.SetActive(false);
            walk2.SetActive(true);
        });
        seq.append(d);
        seq.append(() => {
            // Restores the standing variant for the current flags when the cycle finishes.
            ChangeWear();
            walk1.SetActive(false);
            walk2.SetActive(false);
        });
        
    }

    public void WalkingAnimation2(float dur)
    {
        GameObject walk1 = transform.Find("herowalkingA_1").gameObject;
        GameObject walk2 = transform.Find("herowalkingA_2").gameObject;
        if (loveletter && flower)
        {
            walk1 = transform.Find("herowalkingB_1").gameObject;
            walk2 = transform.Find("herowalkingB_2").gameObject;
        }

        if (!loveletter && flower)
        {
            walk1 = transform.Find("herowalkingC_1").gameObject;
            walk2 = transform.Find("herowalkingC_2").gameObject;
        }

        if (loveletter && !flower)
        {
            walk1 = transform.Find("herowalkingD_1").gameObject;
            walk2 = transform.Find("herowalkingD_2").gameObject;
        }

        // There are two waits of dur / 3, so with 0.5 s the cycle ends after about 0.33 s.
        float d = dur / 3.0f;

        LTSeq seq = LeanTween.sequence();
        seq.append(() => {
            InitWear();
            HideSprite();
            walk1.SetActive(true);
        });
        seq.append(d);
        seq.append(() => {
            walk1.SetActive(false);
            walk2.SetActive(true);
        });
        seq.append(d);
        seq.append(() => {
            ChangeWear();
            walk1.SetActive(false);
            walk2.SetActive(false);
        });

    }

    public void InitWear()
    {
        // HideSprite(false) re-enables the main renderer, so after this the base sprite is the
        // only one shown.
        HideSprite(false);

        transform.Find("heroStandB").gameObject.SetActive(false);
        transform.Find("heroStandC").gameObject.SetActive(false);
        transform.Find("heroStandD").gameObject.SetActive(false);

        transform.Find("herowalkingA_1").gameObject.SetActive(false);
        transform.Find("herowalkingA_2").gameObject.SetActive(false);

        transform.Find("herowalkingB_1").gameObject.SetActive(false);
        transform.Find("herowalkingB_2").gameObject.SetActive(false);

        transform.Find("herowalkingC_1").gameObject.SetActive(false);
        transform.Find("herowalkingC_2").gameObject.SetActive(false);

        transform.Find("herowalkingD_1").gameObject.SetActive(false);
        transform.Find("herowalkingD_2").gameObject.SetActive(false);

        transform.Find("hero_fail").gameObject.SetActive(false);
        transform.Find("hero_fail_letter").gameObject.SetActive(false);
        transform.Find("hero_fail_flower").gameObject.SetActive(false);
        transform.Find("hero_success").gameObject.SetActive(false);

        transform.Find("heroDownUnder").gameObject.SetActive(false);
    }

    public void ChangeWear()
    {
        InitWear();
        // With neither flag set, only the main sprite is left showing after InitWear.
        if(!loveletter && !flower)
        {
            return;
        }
        // The main sprite stays enabled alongside whichever stand variant is chosen.
        if (loveletter && !flower)
        {
            transform.Find("heroStandB").gameObject.SetActive(true);
        }

        if (!loveletter && flower)
        {
            transform.Find("heroStandC").gameObject.SetActive(true);
        }

        if (loveletter && flower)
        {
            transform.Find("heroStandD").gameObject.SetActive(true);
        }
    }



}
