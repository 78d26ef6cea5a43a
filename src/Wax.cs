/*
 * Clicking the wax slides brother from x = 8.6 to 4.6 over 0.5 s, triggers game over, and hides
 * him 1.2 s later.
 */
using UnityEngine;

public class Wax : Item
{
    [SerializeField]
    private GameObject brother;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        LTSeq sequence = LeanTween.sequence();
        // This zero-duration tween sets the start position before he is shown, so he never appears
        // at an old spot.
        sequence.append(LeanTween.moveLocalX(brother, 8.6f, 0.0f));
        sequence.append(() => {
            brother.SetActive(true);
        });
        sequence.append(LeanTween.moveLocalX(brother, 4.6f, 0.5f));
        sequence.append(() => {
            Main.Instance.GameOver();
            Invoke("Recover", 1.2f);
        });
    }

    private void Recover()
    {
        brother.SetActive(false);
    }
}
