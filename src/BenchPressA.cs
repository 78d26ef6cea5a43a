/*
 * Any item used on the bench press, whatever its id, starts PressAnimation. benchpressB shows for
 * 0.7 s, then benchpressC replaces it and the macho object is deactivated. One second later the
 * stage is cleared and the clear screen is shown with a null argument.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class BenchPressA : Item
{
    [SerializeField]
    private Macho macho;

    public override void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");
        PressAnimation();
    }
    
    private void PressAnimation()
    {
        // Both children are looked up once, before the sequence starts, and the delegates capture
        // those references.
        GameObject benchpressB = transform.Find("benchpressB").gameObject;
        GameObject benchpressC = transform.Find("benchpressC").gameObject;

        LTSeq seq = LeanTween.sequence();
        seq.append(delegate ()
        {
           benchpressB.SetActive(true);
        });
        seq.append(0.7f);
        seq.append(delegate ()
        {
            benchpressB.SetActive(false);
            benchpressC.SetActive(true);
            macho.gameObject.SetActive(false);
        });
        seq.append(1f);
        seq.append(delegate ()
        {
            StageManager.Instance.Clear();
            Main.Instance.ClearScreenShow(null);
        });
    }
}
