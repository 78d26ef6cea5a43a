/*
 * On click it toggles child switchA_2. Turning it on starts the game-over sequence.
 */
using UnityEngine;

public class SwitchA : Item {

    [SerializeField]
    private GameObject dark;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        var selObj =  transform.Find("switchA_2").gameObject;
        if (selObj.active) {
            selObj.SetActive (false);
        } else {
            selObj.SetActive (true);
            GameOver ();
        }

    }

    /// <summary>
    /// The timeline runs from the click: dark appears at 0.1 s and Main.GameOver runs at 0.6 s. At
    /// 1.7 s the dark overlay hides and switchA_2 resets to off.
    /// </summary>
    private void GameOver()
    {
        var seq = LeanTween.sequence (true);
        seq.append (0.1f);
        seq.append (() => {
            dark.SetActive (true);});
        seq.append (0.5f);
        seq.append (() => {
            Main.Instance.GameOver();
        });
        seq.append (1.1f);
        seq.append (() => {
            dark.SetActive (false);
            transform.Find("switchA_2").gameObject.SetActive(false); 
        });
    }
}
