/*
 * SE toggle button: the state lives in PlayerPrefs under SE_Tag (missing key means on), is shown
 * as sprites[0] for on and sprites[1] for off, and is pushed to AudioController.instance on setup
 * and on every switch.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeButton : MonoBehaviour
{

    [SerializeField]
    private Sprite[] sprites;

    private bool EnableSe = true;

    private void Awake() {
        SetUp();
    }

    public void SetUp() {
        ExUtils.DebugRed("SeButton SetUp");
        EnableSe = PlayerPrefs.GetInt("SE_Tag", 1) > 0;
        GetComponent<Image>().sprite = sprites[EnableSe ? 0 : 1];
        AudioController.instance.SetSeEnabled(EnableSe);
    }

    public void Switch(bool v) {
        EnableSe = v;
        GetComponent<Image>().sprite = sprites[EnableSe ? 0 : 1];
        // Saved at once so the choice survives a restart; SetUp reads it back.
        PlayerPrefs.SetInt("SE_Tag", EnableSe ? 1 : 0);
        PlayerPrefs.Save();
        AudioController.instance.SetSeEnabled(EnableSe);
    }

    public bool Enabled() {
        return EnableSe;
    }
}
