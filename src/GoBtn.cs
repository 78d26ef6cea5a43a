/*
 * On click, checks whether nerdB's sprite is shown and plays either the clear timeline or the
 * game-over timeline. Both walk goodFaceA 1.0 unit right over 1.7 s and show the heart 0.5 s
 * later. The clear path then clears the stage 1.7 s after that. The game-over path also walks
 * favoriteA 2.0 units left, ends the game, and later puts both characters back.
 */
using UnityEngine;
using UniRx;
using DG.Tweening;

public class GoBtn : Item
{
    [SerializeField]
    private GoodFaceA goodFaceA;

    [SerializeField]
    private FavoriteA favoriteA;

    [SerializeField]
    private GameObject heart;

    [SerializeField]
    private NerdB nerdB;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        if(NerdBIsReady())
        {
            ClearAnimation();
        }
        else
        {
            GameOverAnimation();
        }
    }

    void GameOverAnimation()
    {
        Vector3 pos0 = goodFaceA.transform.localPosition;
        // pos0 is kept so the reset step can return goodFaceA to where it started.
        Vector3 pos1 = pos0; pos1.x += 1.0f;

        goodFaceA.WalkAnimation(1.7f);
        LTSeq seq = LeanTween.sequence();
        seq.append(LeanTween.moveLocal(goodFaceA.gameObject, pos1, 
           1.7f));
        seq.append(0.5f);
        seq.append(() =>
        {
            heart.gameObject.SetActive(true);
        });
        seq.append(1.7f);
        seq.append(() =>
        {
           
            // This runs 1.7 + 0.5 + 1.7 = 3.9 s after the click.
            Main.Instance.GameOver();
        });
        seq.append(1.2f);
        seq.append(() =>
        {
            goodFaceA.transform.localPosition = pos0;
            heart.gameObject.SetActive(false);
        });

        favoriteA.gameObject.SetActive(true);
        Vector3 pos2_0 = favoriteA.transform.localPosition;
        Vector3 pos2_1 = pos2_0; pos2_1.x -= 2.0f;
        favoriteA.WalkAnimation(1.7f);
        LTSeq seq2 = LeanTween.sequence();
        seq2.append(LeanTween.moveLocal(favoriteA.gameObject, pos2_1, 1.7f));
       
        // The wait is appended to seq, not seq2, so favoriteA is reset at 1.7 + 0.5 + 1.7 + 1.2 +
        // 5.2 = 10.3 s.
        seq.append(5.2f);
        seq.append(() =>
        {
            favoriteA.transform.localPosition = pos2_0;
            favoriteA.gameObject.SetActive(false);
        });
    }

    bool NerdBIsReady()
    {
        // Only the renderer's enabled flag decides which timeline plays.
        return nerdB.GetComponent<SpriteRenderer>().enabled;
    }

    void ClearAnimation()
    {
        Vector3 pos0 = goodFaceA.transform.localPosition;
        Vector3 pos1 = pos0; pos1.x += 1.0f;

        goodFaceA.WalkAnimation(1.7f);
        LTSeq seq = LeanTween.sequence();
        seq.append(LeanTween.moveLocal(goodFaceA.gameObject, pos1, 
          1.7f));
        seq.append(0.5f);
        seq.append(() =>
        {
            heart.gameObject.SetActive(true);
        });
        seq.append(1.7f);
        seq.append(() => {
            StageManager.Instance.Clear();
            Main.Instance.ClearScreenShow(null);
        });


    }

}
