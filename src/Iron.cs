/*
 * Clicking checks whether codeB is active. If it is not, a child callout pops up, grows to four
 * times its scale over 0.1 s, and the game ends. If it is, the stage is cleared and the item
 * collected.
 */
using UnityEngine;
using UniRx;
using DG.Tweening;

public class Iron : Item
{
    [SerializeField]
    private GameObject codeB;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        if(!codeB.active)
        {
            GameObject callout = transform.Find("Callout").gameObject;
            callout.SetActive(true);

            LeanTween.scale(callout, Vector3.one * 4.0f, 0.1f);
            Main.Instance.GameOver();

        }
        else
        {
            StageManager.Instance.Clear();
            HideAndGetItem();
        }
    }
}
