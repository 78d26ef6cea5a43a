/*
 * Plays the nerd's flicker animation and ends either in a stage clear or a game-over pose.
 */
using UnityEngine;

public class NerdA : Item {

    [SerializeField]
    private GameObject NerdB;
    [SerializeField]
    private GameObject NerdC;
    [SerializeField]
    private GameObject NerdD;

    [SerializeField]
    private GameObject EaselB;

    /// <summary>
    /// Three cycles of three 0.15 s steps take 1.35 s, and one more step brings the final callback
    /// to 1.5 s. Without gameOver, it shows EaselB and NerdB and calls GameClear 1 s later, at
    /// about 2.5 s. With gameOver, it shows NerdD instead.
    /// </summary>
    public void PlayAnimation(bool gameOver = false)
    {
        float duration = 0.15f;
        var seq = LeanTween.sequence(true);
        for (int i = 0; i < 3; i++) {
            seq.append(() => {
                HideSprite (true);
                NerdB.SetActive(true);
            });
            seq.append (duration);
            seq.append(() => {
                NerdB.SetActive(false);
                NerdC.SetActive(true);
            });
            seq.append (duration);
            seq.append(() => {
                NerdC.SetActive(false);
                NerdB.SetActive(true);
            });
            seq.append (duration);
        }
        seq.append(() => {
            NerdC.SetActive(true);
            NerdB.SetActive(false);
        });
        seq.append (duration);
        seq.append(() => {
            NerdC.SetActive(false);
            HideSprite (true);

            if (!gameOver) {
                EaselB.SetActive (true);
                NerdB.SetActive (true);
                Invoke ("GameClear", 1.0f);
            } else {
                NerdD.SetActive(true);
            }
        });
    }

    /// <summary>
    /// Called by name through Invoke; it clears the stage and then shows the clear screen.
    /// </summary>
    private void GameClear() {
        StageManager.Instance.Clear ();
        Main.Instance.ClearScreenShow ();
    }

}
