using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class VibrationButton : MonoBehaviour
{
    [SerializeField]
    private Sprite[] sprites;

    private bool enable = true;

    void Awake()
    {
        SetUp();
    }
    
    public void SetUp()
    {
        // A missing key reads as 1, so vibration starts on, and any stored value above zero counts
        // as on.
        enable = PlayerPrefs.GetInt("Vibration_Tag", 1) > 0;
        // Index 0 shows the on state and index 1 the off state, so the array needs at least two
        // sprites.
        GetComponent<Image>().sprite = sprites[enable ? 0 : 1];
        TapticPlugin.TapticManager.isVibrateOn = enable;
    }

    public void Switch(bool v)
	{
        enable = v;
        GetComponent<Image>().sprite = sprites[enable ? 0 : 1];
        // Saving here lets SetUp restore the choice on the next Awake.
        PlayerPrefs.SetInt("Vibration_Tag", enable ? 1 : 0);
        PlayerPrefs.Save();        
        TapticPlugin.TapticManager.isVibrateOn = enable;
    }

    public bool Enabled()
	{
        return enable;
	}
}
