/*
 * Toggle for background music that shows sprite 0 when on and sprite 1 when off. The choice is
 * kept in PlayerPrefs under "BGM_Tag", defaulting to on, and passed to AudioController whenever it
 * is loaded or switched.
 */
using UnityEngine;
using UnityEngine.UI;
public class BgmButton : MonoBehaviour
{
	[SerializeField]Sprite[] sprites;

	bool enableBgm = true;

	void Awake()
	{
		SetUp();
	}

	public void SetUp()
	{
		enableBgm = PlayerPrefs.GetInt("BGM_Tag", 1) > 0;
		GetComponent<Image>().sprite = sprites[enableBgm?0:1];
		AudioController.instance.SetBgmEnabled(enableBgm);
		ExUtils.DebugRed("BgmButton SetUp enable="+enableBgm);
	}

	public void Switch(bool v)
	{
		enableBgm = v;
		GetComponent<Image>().sprite = sprites[enableBgm?0:1];
		// Saved right away, so the choice survives a crash or a kill before normal shutdown.
		PlayerPrefs.SetInt("BGM_Tag", enableBgm?1:0);
		PlayerPrefs.Save();
		AudioController.instance.SetBgmEnabled(enableBgm);
	}

	public bool Enabled()
	{
		return enableBgm;
	}
}
