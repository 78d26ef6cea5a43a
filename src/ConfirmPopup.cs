/*
 * Yes/no popup whose frame slides up from below the screen on Show and slides back down on Close.
 * Each button runs its callback, if any, and then closes the popup. The No button is hidden when
 * no callback is given for it. Show and Close both run as LeanTween sequences, so the frame is
 * visible only after its slide finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfirmPopup : MonoBehaviour
{

	Button btn_yes;
	Button btn_no;
	Text txt_msg;
	Image img_frame;

	Vector3 framePos;
	Vector3 frameHidePos;

	void Awake()
	{
		btn_yes = transform.Find("frame/btns/btn_yes").GetComponent<Button>();
		btn_no = transform.Find("frame/btns/btn_no").GetComponent<Button>();
		txt_msg = transform.Find("frame/txt_msg").GetComponent<Text>();
		img_frame = transform.Find("frame").GetComponent<Image>();
		img_frame.gameObject.SetActive(false);
		// The resting position is captured before anything moves the frame; it is both the slide
		// target and the test for being fully shown.
		framePos = img_frame.transform.position;
		frameHidePos = new Vector3(framePos.x, -Screen.height / 2f, framePos.z);    // 画面外下側
	}

	void Start()
	{
	}

	public void Close()
	{
		// Close returns early when the frame is hidden or still sliding, so a tap during a slide
		// is ignored.
		if (!img_frame.gameObject.active || img_frame.transform.position != framePos)
		{
			return;
		}
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.move(img_frame.gameObject, frameHidePos, 0.2f).setEaseOutBack());
		seq.append(() =>
		{
			img_frame.gameObject.SetActive(false);
			// This deactivates the frame's parent as well as the frame itself.
			img_frame.transform.parent.gameObject.SetActive(false);
		});
	}

	public void Show(string msg, UnityEngine.Events.UnityAction yes, UnityEngine.Events.UnityAction no)
	{
		txt_msg.text = msg;
		// Clearing listeners first stops callbacks from an earlier Show firing on reuse.
		btn_yes.onClick.RemoveAllListeners();
		btn_yes.onClick.AddListener(() =>
		{
			if (yes != null)
			{
				yes();
			}
			Close();
		});
		if (no == null)
		{
			btn_no.gameObject.SetActive(false);
		}
		else
		{
			btn_no.gameObject.SetActive(true);
			btn_no.onClick.RemoveAllListeners();
			btn_no.onClick.AddListener(() =>
			{
				if (no != null)
				{
					no();
				}
				Close();
			});
		}

		LTSeq seq = LeanTween.sequence(true);

		// The frame is placed below the screen before it is activated, so it slides in rather than
		// appearing at its resting spot.
		img_frame.transform.position = frameHidePos;

		seq.append(() =>
		{
			img_frame.gameObject.SetActive(true);
		});
		seq.append(LeanTween.move(img_frame.gameObject, framePos, 0.2f).setEaseOutBack());

	}
}
