/*
 * On click, branches on whether macho's sprite is shown. If it is not, heroStandA steps 1.9 units
 * left, switches to its down pose and drops 6 units. The game then ends, and 1.2 s later the hero
 * is put back with its wear restored. If it is shown, the hero walks 6 units left and the stage
 * moves left. favoriteA and the hero then play success or failure animations chosen by
 * heroStandA.AllIn: success clears the stage, while failure ends the game, moves back and restores
 * the hero.
 */
using UnityEngine;
using UniRx;
using DG.Tweening;

public class GoBtn4_5 : Item
{

    [SerializeField]
    private Macho4_5 macho;

    [SerializeField]
    private HeroStandA heroStandA;

    [SerializeField]
    private FavoriteA4_5 favoriteA;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        if(macho.GetComponent<SpriteRenderer>().enabled)
        {
            WalkAnimation();
        }
        else
        {
            GameOver1();
        }
    }

    void GameOver1()
    {
        Vector3 pos0 = heroStandA.transform.position;
        Vector3 pos1 = pos0; pos1.x -= 1.9f;
        Vector3 pos2 = pos1; pos2.y -= 6f;

        // Two walk frames over 0.5 s, running alongside the 0.5 s move below.
        heroStandA.WalkingAnimation2(0.5f);
        LTSeq seq = LeanTween.sequence();
        seq.append(LeanTween.move(heroStandA.gameObject, pos1, 0.5f));
        seq.append(() => heroStandA.DownAnimation());
        seq.append(LeanTween.move(heroStandA.gameObject, pos2, 0.5f));
        seq.append(() => Main.Instance.GameOver());
        seq.append(0.4f * 3.0f);
        seq.append(() =>
        {
            heroStandA.transform.position = pos0;
            heroStandA.ChangeWear();
        });
    }

    void WalkAnimation()
    {
        // Read once before any step runs, so every later branch in the timeline sees the same
        // result.
        bool ok = heroStandA.AllIn();

        Vector3 pos0 = heroStandA.transform.position;
        Vector3 pos1 = pos0; pos1.x -= 6.0f;

        // With ok true the move ends at 1.0 s and the stage moves left, favoriteA starts at 2.0 s,
        // the hero succeeds at 4.5 s and the stage clears at 6.5 s; with ok false the failure
        // shows at 4.0 s and game over at 6.0 s.
        LTSeq seq = LeanTween.sequence();
        seq.append(LeanTween.move(heroStandA.gameObject, pos1, 1.0f));
        seq.append(() => {
            StageManager.Instance.MoveLeft();
        });
        seq.append(1.0f);
        seq.append(() =>
        {
            heroStandA.InitWear();
            if (ok)
            {
                favoriteA.LastAnimation();
            }
            else
            {
                favoriteA.FailAnimation();
            }
        });
        // After favoriteA starts, success waits 2.5 s and failure 2.0 s before the hero reacts.
        seq.append((ok) ? 2.5f : 2.0f);
        seq.append(() => {
            if (ok)
            {
                heroStandA.SuccessAnimation();
            }
            else
            {
                heroStandA.FailAnimation();
            }
        });
        seq.append(2.0f);
        seq.append(() => {
            if(ok)
            {
                StageManager.Instance.Clear();
                Main.Instance.ClearScreenShow(null);
            }
            else
            {
                Main.Instance.GameOver();
            }
        });
        seq.append(1.0f);
        seq.append(() =>
        {
            if(!ok)
            {
                // Only on failure is the stage moved back, the hero re-dressed and, one second
                // later, returned to pos0.
                StageManager.Instance.MoveRight();
                heroStandA.ChangeWear();
            }
            
        });
        seq.append(1.0f);
        seq.append(() => {
            if (!ok)
            {
                heroStandA.transform.position = pos0;
            }
        });

        // Started after the sequence is built but runs in parallel with it; with 2.0 s each frame
        // lasts 0.4 s.
        heroStandA.WalkingAnimation(2.0f);
    }


}
