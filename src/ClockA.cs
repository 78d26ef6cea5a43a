/*
 * Tracks two flags, dove and screw; once both are set, in either order, the child clockB is
 * activated. Clicking then depends on clockB: when it is active, dove_clock and watch are shown;
 * otherwise a punch animation plays and leads to game over.
 */
using UnityEngine;
using UniRx;


public class ClockA : Item
{
    private bool doveFlag = false;
 
    private bool screwFlag = false;

    public bool IsDove()
    {
        return doveFlag;
    }

    public void SetDove()
    {
        doveFlag = true;
        CheckComplete();
    }

    public void SetScrew()
    {
        screwFlag = true;
        CheckComplete();
    }

    /// <summary>
    /// This runs after each setter, so whichever flag arrives second activates clockB; repeat calls
    /// just activate it again.
    /// </summary>
    private void CheckComplete()
    {
        if(screwFlag && doveFlag)
        {
            transform.Find("clockB").gameObject.SetActive(true);
        }
    }
    
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        GameObject clockB = transform.Find("clockB").gameObject;
        if(clockB.active)
        {
            clockB.transform.Find("dove_clock").gameObject.SetActive(true);
            transform.Find("watch").gameObject.SetActive(true);
        }
        else
        {
            GameObject punch_images = transform.Find("punch").gameObject;
            // The punch snaps to scale zero, grows to one over 0.3s and waits 0.7s, so game over
            // comes at 1.0s and Recover hides the punch 1.2s after that.
            LTSeq seq = LeanTween.sequence();
            seq.append(LeanTween.scale(punch_images, Vector3.zero, 0.0f));
            seq.append(() => 
            {
                punch_images.SetActive(true);
            });
            seq.append(
                LeanTween.scale(punch_images, Vector3.one, 0.3f)
            );
            seq.append(0.7f);
            seq.append(() => 
            {
                Main.Instance.GameOver();
                Invoke("Recover", 1.2f);
            });
        }
    }
    
    private void Recover()
    {
        GameObject punch_images = transform.Find("punch").gameObject;
        punch_images.SetActive(false);
    }
    
}
