/*
 * On click it shows child runningmachineB and hides its own sprite and the macho for 1 s, then
 * restores all three. It also takes one HP point.
 */
using UnityEngine;

public class RunningmachineA : Item {

    [SerializeField]
    private HP hp;
    [SerializeField]
    private Macho macho;

    protected override void OnItemClicked ()
    {
        ExUtils.DebugYellow (name + ": OnItemClicked");

        var seq = LeanTween.sequence (true);
        seq.append (() => {
            transform.Find("runningmachineB").gameObject.SetActive (true);
            GetComponent<SpriteRenderer>().enabled = false;
            macho.gameObject.SetActive (false);
        });
        seq.append (1.0f);
        seq.append (() => {
            transform.Find("runningmachineB").gameObject.SetActive (false);
            GetComponent<SpriteRenderer>().enabled = true;
            macho.gameObject.SetActive (true);
        });
        // This runs at click time, not after the animation, so each click costs a point, even
        // during a running animation.
        hp.MinusPoints (1);
    }

}
