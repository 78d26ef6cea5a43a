/*
 * Fills one stage cell in a list from its assigned stageData. Setup finds the child widgets and
 * loads the thumbnail from Resources. It then writes the number and saved name and shows open,
 * cleared or locked styling. Nothing happens until stageData is set and Setup is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellStage : MonoBehaviour{

	private Text txt_number;
	private Image img_open;
	private Image img_checked;
	private Image img_thumb;

	public StageData stageData{get; set;}

    /// <summary>
    /// All four child paths must exist, or Find returns null and GetComponent throws.
    /// </summary>
    void InitObjects(){
		img_thumb = transform.Find("Thumbnail").GetComponent<Image>();
		txt_number = transform.Find ("txt_stage").GetComponent<Text> ();
		img_open = transform.Find ("Thumbnail/next").GetComponent<Image> ();
		img_checked = transform.Find ("Thumbnail/checked").GetComponent<Image>();
		if(txt_number == null){
			ExUtils.DebugRed("CellStage txt_stage is null!!!!");
		}
	}

	public void Setup()
	{
		if (stageData == null)
		{
			return;
		}

		InitObjects();

		// Stage 7 loads from "stage_img/stage_007"; the first sprite is used, so that path must
		// hold at least one.
		Sprite[] sprites = Resources.LoadAll<Sprite>(string.Format("stage_img/stage_{0:000}", stageData.number));
		img_thumb.sprite = sprites[0];

		// Stage 7 with no saved name shows "07_---".
		txt_number.text = string.Format("{0:00}_", stageData.number) + PlayerPrefs.GetString("stage_name_" + stageData.number, "---");

		switch (stageData.state)
		{
			case StageData.StageState.Open:
				img_checked.gameObject.SetActive(false);
				img_open.gameObject.SetActive(true);
				img_thumb.color = Color.white;
				break;
			case StageData.StageState.Clear:
				img_checked.gameObject.SetActive(true);
				img_open.gameObject.SetActive(false);
				img_thumb.color = Color.white;
				break;
			// Any state other than Open or Clear hides both marks and greys the thumbnail.
			default:
				img_checked.gameObject.SetActive(false);
				img_open.gameObject.SetActive(false);
				img_thumb.color = Color.gray;
				break;
		}
	}

}
