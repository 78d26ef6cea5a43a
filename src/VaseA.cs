/*
 * Clicking the vase plays a fail sequence: the vase turns into vaseB, the stage pans right, codeA
 * is swapped for codeC, and game over fires. Recover then reverses every step.
 */
using UnityEngine;

public class VaseA : Item
{
    [SerializeField]
    private GameObject codeA;
    [SerializeField]
    private GameObject codeC;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        // Steps run at about 0 s, 0.3 s, 0.5 s and 0.8 s, and Recover follows 1.2 s after game
        // over.
        LTSeq sequence = LeanTween.sequence();
        sequence.append(() => {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            transform.Find("vaseB").gameObject.SetActive(true);
        });
        sequence.append(0.3f);
        sequence.append(() => {
            StageManager.GetInstance().MoveRight();
        });
        sequence.append(0.2f);
        sequence.append(() => {
            codeA.GetComponent<SpriteRenderer>().enabled = false;
            codeC.SetActive(true);
        });
        sequence.append(0.3f);
        sequence.append(() => {
            Main.Instance.GameOver();
            Invoke("Recover", 1.2f);
        });
    }

    /// <summary>
    /// Invoke calls this by name, so the name must stay as is. MoveLeft undoes the earlier
    /// MoveRight.
    /// </summary>
    private void Recover()
    {
        StageManager.GetInstance().MoveLeft();
        codeA.GetComponent<SpriteRenderer>().enabled = true;
        codeC.SetActive(false);
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        transform.Find("vaseB").gameObject.SetActive(false);
    }
}
