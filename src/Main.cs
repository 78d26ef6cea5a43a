using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

using UniRx;
using UniRx.Triggers;

public class Main : MonoBehaviour
{
	bool hideFooter = true;
	bool tutorialMode = true;

	public GameObject ad;

	int currentStageNumber = 1;
	int currentSectionNumber = 1;

	float TutorialDelaySec = 1f;
	string answerMsg = "";

	float effectDurationSec = 2f;

	int topScreenTvAnimationId = -1;
	int prologueScreenAnimationId = -1;
	int animationHowToId = -1;
	const float item2DelayTime = 0.3f;

	public static Main Instance;

	void Awake()
	{
		Debug.Log("Main Awake Start");
		ExUtils.DebugRed("Main Awake Start");

		Debug.Log("Main Awake 1");
		Instance = this;
		TopScreenInit();
		Debug.Log("Main Awake 2");

		PrologueScreenInit();
		Debug.Log("Main Awake 3");

		HowToScreenInit();
		Debug.Log("Main Awake 4");

		PlayScreenInit();
		Debug.Log("Main Awake 5");

		ItemScreenInit();
		Debug.Log("Main Awake 6");

		Item2ScreenInit();
		Debug.Log("Main Awake 7");

		StageScreenInit();
		Debug.Log("Main Awake 8");

		ClearScreenInit();
		Debug.Log("Main Awake 9");

		Clear2ScreenInit();
		Debug.Log("Main Awake 10");

		MissScreenInit();
		Debug.Log("Main Awake 11");

		Miss2ScreenInit();
		Debug.Log("Main Awake 12");

		HintScreenInit();
		Debug.Log("Main Awake 13");

		ReviewScreenInit();
		Debug.Log("Main Awake 14");

		Debug.Log("Main Awake End");
	}

	// Use this for initialization
	void Start()
	{
		ExUtils.DebugRed("Main Start Start");
		PlayScreenShow();
		if (IsRestart())
		{
			SetRestartFlag(0);
		}
		else
		{
			TopScreenShow();
		}

		suspend_resume_key = 123456;

		StageManager.GetInstance().Load(currentStageNumber, currentSectionNumber);
		ExUtils.DebugRed("Main Start End");
	}

	int stageCounter = 0;
	int hintCounter = 0;
	bool reiviewDone = false;
	bool allViewed = false;

	bool canvasShowFlag = false;
	bool mouseOn = false;

	// Update is called once per frame
	void Update()
	{
	}

	int suspend_resume_key;
	bool waitLoading;
	void OnApplicationPause(bool pauseStatus)
	{
		if (suspend_resume_key == 123456)
		{
		}
	}

	bool IsOwnEvent()
	{
		#if UNITY_ANDROID || UNITY_IOS

		if (Input.touchCount > 0 && EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId) ||
				 EventSystem.current.IsPointerOverGameObject())
		{
			return false;
		}
		else
		{
			return true;
		}

		#else

		return true;

		#endif
	}

	// public
	public void GameClear(bool load = true)
	{
		ExUtils.DebugCyan("GameClear stage" + currentStageNumber + "_" + currentSectionNumber);
		currentSectionNumber++;
		if (currentSectionNumber > StageManager.GetInstance().MaxSectionNumber(currentStageNumber))
		{
			CountUpStage();
		}

		SaveStorageInfo();

		ItemManager.instance.ClearItems();

		if (load)
		{
			StageManager.GetInstance().Load(currentStageNumber, currentSectionNumber);
		}
	}

	public void GameOver()
	{
		ExUtils.DebugCyan("GameOver");

		LTSeq seq = LeanTween.sequence(true);
		seq.append(1);
		seq.append(() =>
		{
			MissScreenShow(null);

			ItemManager.instance.ClearItems();

			StageManager.Instance.Load(currentStageNumber, currentSectionNumber);
		});
	}

	public int GetCurrentStage()
	{
		return currentStageNumber;
	}


	void CountUpStage()
	{
		ExUtils.DebugCyan("CountUpStage");
		currentStageNumber++;
		if (currentStageNumber > Const.MaxStageNumber)
		{
			currentStageNumber = 1;
		}
		currentSectionNumber = 1;
		SaveStorageInfo();
	}

	void GotoNextStage()
	{
	}


	void SetRestartFlag(int v)
	{
		PlayerPrefs.SetInt("restartFlagTag", v);
		PlayerPrefs.Save();
	}
	bool IsRestart()
	{
		return PlayerPrefs.GetInt("restartFlagTag", 0) > 0 ? true : false;
	}


	void RestartGame()
	{
		LeanTween.cancelAll();
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	void ScreenUIHide(GameObject screenUi, UnityAction action = null)
	{
		float animTime = 0.2f;
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.alpha(screenUi.GetComponent<RectTransform>(), 0, animTime));
		seq.append(() =>
		{
			screenUi.gameObject.SetActive(false);
		});
		seq.append(() =>
		{
			if (action != null)
			{
				action.Invoke();
			}
		});
	}

	void ScreenUIHideDown(GameObject screenUi, UnityAction action = null)
	{
		float animTime = 0.2f;
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.moveY(screenUi.GetComponent<RectTransform>(), -Screen.height, animTime).setEaseOutCirc());
		seq.append(() =>
		{
			screenUi.gameObject.SetActive(false);
		});
		seq.append(() =>
		{
			if (action != null)
			{
				action.Invoke();
			}
		});
	}

	void ScreenUIShowUp(GameObject screenUi, UnityAction action = null)
	{
		float animTime = 0.2f;
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.moveY(screenUi.GetComponent<RectTransform>(), -Screen.height, 0));
		seq.append(() =>
		{
			screenUi.gameObject.SetActive(true);
		});
		seq.append(LeanTween.moveY(screenUi.GetComponent<RectTransform>(), 0f, animTime).setEaseOutCirc());
		seq.append(animTime);
		seq.append(() =>
		{
			if (action != null)
			{
				action.Invoke();
			}
		});
	}

	void ScreenUIShow(GameObject screenUi, UnityAction action = null)
	{
		float animTime = 0.5f;
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.alpha(screenUi.GetComponent<RectTransform>(), 0, 0));
		seq.append(() =>
		{
			screenUi.gameObject.SetActive(true);
		});
		seq.append(LeanTween.alpha(screenUi.GetComponent<RectTransform>(), 1, animTime).setEaseOutCirc());
		seq.append(animTime);
		seq.append(() =>
		{
			if (action != null)
			{
				action.Invoke();
			}
		});
	}

	GameObject canvas;

	/*
	 *	TopScreen
	 */
	GameObject topScreen;
	Button btn_start;
	Button btn_continue;

	int debugTopCounter = 0;

	void TopScreenInit()
	{
		canvas = transform.Find("Canvas").gameObject;
		canvas.SetActive(true);

		topScreen = canvas.transform.Find("topScreen").gameObject;
		topScreen.gameObject.SetActive(false);

		btn_start = topScreen.transform.Find("bg/btn_start").GetComponent<Button>();
		btn_start.onClick.AddListener(() =>
		{
			AudioTap();
			TopButtonAnimationStop();
			TopScreenHide();
			Invoke("Item2ScreenShowGettingItem", item2DelayTime);
		});

		GetSound();	//set soundOn;
		GetStorageInfo();

		topScreen.transform.Find("bg/btn_info").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			Application.OpenURL("http://www.studio.example/yxys2019123.html");
		});

		topScreen.transform.Find("bg/btns/btn_opening").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			PrologueScreenShow();
		});

		topScreen.transform.Find("bg/btns/btn_howto").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			HowToScreenShow();
		});

		topScreen.transform.Find("bg/btns/btn_share").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			StartCoroutine(Share(SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().ShareMsgTop));
		});

		Button btn_sound_on = topScreen.transform.Find("bg/btns/btn_sound_on").GetComponent<Button>();
		Button btn_sound_off = topScreen.transform.Find("bg/btns/btn_sound_off").GetComponent<Button>();
		btn_sound_on.onClick.AddListener(() =>
		{
			ExUtils.DebugCyan("TopScreen sound_on clicked");
			ChangeSound(btn_sound_on, btn_sound_off);
		});

		btn_sound_off.onClick.AddListener(() =>
		{
			ExUtils.DebugCyan("TopScreen sound_off clicked");
			ChangeSound(btn_sound_on, btn_sound_off);
			AudioTap();
		});

		canvas.transform.Find("footer").gameObject.SetActive(hideFooter == false);


		//debug
		bool debugMode = PlayerPrefs.GetInt("debug_mode_tag", 0) > 0 ? true : false;
		var debug = topScreen.transform.Find("debug");
		if (debugMode)
		{
			debug.transform.Find("btn_debug_clear").GetComponent<Button>().onClick.AddListener(() =>
			{
				AudioTap();
				PlayerPrefs.DeleteAll();
				PlayerPrefs.Save();

				RestartGame();
			});

			debug.transform.Find("btn_debug_stage_open").GetComponent<Button>().onClick.AddListener(() =>
			{
				AudioTap();
				StageManager.Instance.DebugAllOpen();

				RestartGame();
			});
		}
		else
		{
			debug.transform.Find("btn_debug_clear").gameObject.SetActive(false);
			debug.transform.Find("btn_debug_stage_open").gameObject.SetActive(false);
		}
		debug.transform.Find("btn_debug_top").GetComponent<Button>().onClick.AddListener(() =>
		{
			debugTopCounter++;
			if (debugTopCounter > 30)
			{
				AudioTap();
				PlayerPrefs.SetInt("debug_mode_tag", debugMode == true ? 0 : 1);
				PlayerPrefs.Save();

				RestartGame();
			}
		});
	}

	LTDescr topAnimation;
	void TopButtonAnimation()
	{
		float scale = 0.95f;
		float time = 0.3f;

		var btn = btn_start;
		topAnimation = LeanTween.delayedCall(btn.gameObject, 1.5f, () =>
		{
			LeanTween.scale(btn.gameObject, new Vector3(scale, scale, 1f), time).setLoopPingPong().setEase(LeanTweenType.easeInOutQuad).setRepeat(2);
		}).setRepeat(-1);
	}

	void TopButtonAnimationStop()
	{
		var btn = btn_start;
		if (topAnimation != null && btn != null && btn.gameObject != null && LeanTween.isTweening(btn.gameObject))
		{
			topAnimation.cancel(btn.gameObject);
		}

		//cancel tv annimation
		if (LeanTween.isTweening(topScreenTvAnimationId))
		{
			LeanTween.cancel(topScreenTvAnimationId);
		}
	}




	void TopScreenShow(bool back = false)
	{
		canvasShowFlag = true;
		ExUtils.DebugYellow("TopScreenShow");

		Button btn_sound_on = topScreen.transform.Find("bg/btns/btn_sound_on").GetComponent<Button>();
		Button btn_sound_off = topScreen.transform.Find("bg/btns/btn_sound_off").GetComponent<Button>();
		soundOn = !soundOn;//Reverse for calling ChangeSond
		ChangeSound(btn_sound_on, btn_sound_off);

		topScreen.gameObject.SetActive(true);
		LeanTween.alphaCanvas(topScreen.GetComponent<CanvasGroup>(), 1, 0.1f);
		TopButtonAnimation();
	}

	void TopScreenHide()
	{
		canvasShowFlag = false;
		ExUtils.DebugYellow("TopScreenHide");
		LeanTween.alphaCanvas(topScreen.GetComponent<CanvasGroup>(), 0, 0.5f).setOnComplete(() =>
		{
			topScreen.gameObject.SetActive(false);
		});

	}



	/*
	 *	Storage
	 */
	void GetStorageInfo()
	{
		currentStageNumber = PlayerPrefs.GetInt("StageCurrentStageTag", 1);
		currentSectionNumber = PlayerPrefs.GetInt("StageCurrentSectionTag", 1);
		ExUtils.DebugCyan("currentStageNumber=" + currentStageNumber);
		ExUtils.DebugCyan("currentSectionNumber=" + currentSectionNumber);
		reiviewDone = (PlayerPrefs.GetInt("ReviewDoneTag", 0) > 0 ? true : false);

		hintCounter = PlayerPrefs.GetInt("hint_counter_tag", hintCounter);

		stageCounter = PlayerPrefs.GetInt("stage_count_tag", 0);
		tutorialMode = PlayerPrefs.GetInt("TutorialTag", 0) == 0 ? true : false;
	}
	void SaveStorageInfo()
	{
		PlayerPrefs.SetInt("StageCurrentStageTag", currentStageNumber);
		PlayerPrefs.SetInt("StageCurrentSectionTag", currentSectionNumber);
		PlayerPrefs.SetInt("ReviewDoneTag", reiviewDone == true ? 1 : 0);
		PlayerPrefs.SetInt("hint_counter_tag", hintCounter);
		PlayerPrefs.SetInt("stage_count_tag", stageCounter);
		PlayerPrefs.SetInt("TutorialTag", tutorialMode == true ? 0 : 1);
		PlayerPrefs.Save();
	}

	bool prologueShown = false;
	GameObject prologueScreen;
	void PrologueScreenInit()
	{
		prologueScreen = canvas.transform.Find("prologueScreen").gameObject;
		prologueScreen.SetActive(false);

		prologueShown = PlayerPrefs.GetInt("PrologueShownTag", 0) > 0 ? true : false;
		ExUtils.DebugYellow("prologueShown=" + prologueShown.ToString() + " v= " + PlayerPrefs.GetInt("PrologueShownTag", 0));
	}

	UnityAction prologueScreenEndAction;

	void PrologueScreenShow(UnityAction action = null)
	{
		prologueScreen.SetActive(true);
		PrologueScreenAnimation(action);

		LeanTween.alpha(prologueScreen.transform.Find("bg/bg_msg").GetComponent<Image>().GetComponent<RectTransform>(), 0, 0);
	}

	void PrologueScreenAnimation(UnityAction action)
	{
		prologueScreenEndAction = action;
		prologueScreen.SetActive(true);
		PlayerPrefs.SetInt("PrologueShownTag", 1);	//no show prologue later
		PlayerPrefs.Save();
		LeanTween.alpha(prologueScreen.transform.Find("bg/bg_msg").GetComponent<Image>().GetComponent<RectTransform>(), 1, 1);
		RectTransform prologueText = prologueScreen.transform.Find("bg/bg_msg/txt_msg").GetComponent<RectTransform>();
		LeanTween.moveY(prologueText, -1800, 0);

		var seq = LeanTween.moveY(prologueText, 2900, 80);
		prologueScreenAnimationId = seq.id;

		prologueScreen.transform.Find("bg/btn_skip").GetComponent<Button>().onClick.RemoveAllListeners();
		prologueScreen.transform.Find("bg/btn_skip").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			CancelInvoke("PrologueScreenFinish");
			PrologueScreenFinish();
			if (action != null)
			{
				action.Invoke();
			}
		});

		AudioController.instance.PlayBGM(null, true);
		Invoke("PrologueScreenFinish", 60);
	}

	void PrologueScreenFinish()
	{
		if (LeanTween.isTweening(prologueScreenAnimationId))
		{
			LeanTween.cancel(prologueScreenAnimationId);
		}
		PrologueScreenHide();
		if (prologueScreenEndAction != null)
		{
			prologueScreenEndAction.Invoke();
		}
	}
	void PrologueScreenHide()
	{
		prologueScreen.SetActive(false);
		AudioController.instance.StopBGM();
	}

	[SerializeField] GameObject howtoScreenPrefab;
	GameObject howtoScreen;
	void HowToScreenInit()
	{
	}

	Vector3 defaultPenPos ;
	Vector3 defaultCushionPos;
	void HowToScreenInitFunc()
	{
		howtoScreen = UnityEngine.Object.Instantiate(howtoScreenPrefab,canvas.transform);
		howtoScreen.gameObject.SetActive(true);

		howtoScreen.transform.Find("bg/btn_ok").GetComponent<Button>().onClick.AddListener(() =>
		{
			HowToScreenHide();
		});
		defaultPenPos = howtoScreen.transform.Find("bg/frame/pen").position;
		defaultCushionPos = howtoScreen.transform.Find("bg/frame/cushion").position;
	}

	void HowToScreenShow()
	{
		HowToScreenInitFunc();
		howtoScreen.transform.Find("bg/finger").gameObject.SetActive(false);
		ScreenUIShow(howtoScreen, HowToScreenAnimation);
	}

	void HowToScreenAnimation()
	{
		RectTransform finger = howtoScreen.transform.Find("bg/finger").GetComponent<RectTransform>();
		RectTransform fingerChild = howtoScreen.transform.Find("bg/finger/fingerChild").GetComponent<RectTransform>();
		RectTransform pen = howtoScreen.transform.Find("bg/frame/pen").GetComponent<RectTransform>();
		RectTransform cushion = howtoScreen.transform.Find("bg/frame/cushion").GetComponent<RectTransform>();
		RectTransform msg = howtoScreen.transform.Find("bg/frame/btn_right/Text").GetComponent<RectTransform>();

		pen.transform.position = defaultPenPos;
		cushion.transform.position = defaultCushionPos;

		var fingerPos1 = new Vector3(375f, -448f, 0f);
		var fingerPos2 = new Vector3(-100f, -20f, 0f);
		var fingerPos3 = new Vector3(-120f, -300f, 0f);
		var fingerPos4 = new Vector3(180f, 140f, 0f);

		var cushionPos1 = new Vector3(320f, -200f, 0f);
		var penPos2 = new Vector3(-50f, -300f, 0f);

		finger.gameObject.SetActive(false);

		var cushionParent = cushion.parent;
		LTSeq seq = LeanTween.sequence(true);
		seq.append(() =>
		{
			finger.gameObject.SetActive(true);
		});
		seq.append(LeanTween.move(finger, fingerPos1, 0f));
		seq.append(LeanTween.move(finger, fingerPos2, 0.8f));
		seq.append(LeanTween.scale(finger, Vector3.one * 0.9f, 0.5f).setLoopPingPong(1));
		seq.append(0.5f);
		seq.append(() =>
		{
			LeanTween.move(pen, penPos2, 0f);
		});
		seq.append(0.5f);
		seq.append(LeanTween.move(finger, fingerPos3, item2DelayTime));
		seq.append(LeanTween.scale(finger, Vector3.one * 0.9f, 0.5f));
		seq.append(() =>
		{
			cushion.SetParent(finger);
			fingerChild.SetParent(cushion);
		});
		seq.append(item2DelayTime);

		seq.append(LeanTween.move(finger, fingerPos4, 0.6f));
		seq.append(() =>
		{
			cushion.SetParent(cushionParent);
			fingerChild.SetParent(finger);
		});

		seq.append(LeanTween.scale(finger, Vector3.one, 0.5f));
		seq.append(0.5f);
		seq.append(LeanTween.move(finger, cushionPos1, 0.6f));
		seq.append(item2DelayTime);
		seq.append(() =>
		{
			msg.gameObject.SetActive(true);
		});
		animationHowToId = seq.id;
	}

	void HowToScreenAnimationStop()
	{
		LeanTween.cancel(animationHowToId);
	}

	void HowToScreenHide()
	{
		HowToScreenAnimationStop();
		ScreenUIHide(howtoScreen, () => Destroy(howtoScreen));
	}

	/*
	 *	titleScreen
	 */
	GameObject titleScreen;
	bool titleScreenShowFlag = false;
	UnityAction titleAfterAction;
	float titleScreenDurationSec = 1f;
	string[] tutorialMsgs =
	{
		"今日からここが私の家だ",
	};

	void TitleScreenInit()
	{
		titleScreen = canvas.transform.Find("titleScreen").gameObject;
		titleScreen.SetActive(false);
		titleScreenDurationSec = (float)SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().TitleScreenDurationSec;

		if (string.IsNullOrEmpty(PlayerPrefs.GetString("StartDayTag", ""))) {
			DateTime date = DateTime.Now;
			string now = date.ToString("yyyy/MM/dd");
			PlayerPrefs.SetString("StartDayTag", now);
			for (int i = 0; i < 4; i++) {
				int n = 4 - i;
				string d = date.ToString("yyyy/MM/dd");
				PlayerPrefs.SetString("stage_name_" + n , d);
				date = date.AddDays(-1);
			}
			PlayerPrefs.Save();
		}
	}

	void TitleScreenShow(string msg, UnityAction action)
	{
		titleScreenShowFlag = true;
		canvasShowFlag = true;
		titleScreen.SetActive(true);

		titleAfterAction = action;

		titleScreen.transform.Find("txt_msg").GetComponent<Text>().text = msg;
		titleScreen.GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			TitleScreenAfterAction();
		});

		AudioTitle();
		Invoke("TitleScreenAfterAction", titleScreenDurationSec);
	}

	void TitleScreenAfterAction()
	{
		if (titleScreenShowFlag == false)
		{
			return;
		}
		TitleScreenHide();
		titleAfterAction.Invoke();
	}

	void TitleScreenHide()
	{
		titleScreenShowFlag = false;
		canvasShowFlag = false;

		titleScreen.SetActive(false);
		if (reviewShow == true)
		{
			ReviewScreenShow();
			reviewShow = false;
		}
	}


	/*
	 *	Stage
	 */
	GameObject stageScreen;
	void StageScreenInit()
	{
		stageScreen = canvas.transform.Find("stageScreen").gameObject;
		stageScreen.SetActive(false);

		stageScreen.transform.Find("bg/btn_back").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			StageScreenHide();
		});

		stageScreen.transform.Find("bg/frame/item_frame/header/btn_back").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			StageScreenOnItemBackClicked();
		});

	}

	void StageScreenShow(UnityAction action = null)
	{
		canvasShowFlag = true;
		ExUtils.DebugCyan("StageScreenShow");
		ScreenUIShow(stageScreen);
		RectTransform frame = stageScreen.transform.Find("bg/frame").GetComponent<RectTransform>();
		Vector3 pos = frame.localPosition;
		pos.x = 0f;
		frame.localPosition = pos;
		for (int i = 1; i < 5; i++)
		{
			Button btn = stageScreen.transform.Find("bg/frame/stage_frame/stage" + i).GetComponent<Button>();
			btn.onClick.RemoveAllListeners();

			int stageNumber = i;
			bool unlock = StageManager.GetInstance().IsOpen(stageNumber);
			btn.transform.Find("lock").gameObject.SetActive(unlock == false);
			btn.onClick.AddListener(() =>
			{
				if (unlock == false)
				{
					return;
				}
				AudioTap();

				StageScreenOnStageClicked(stageNumber, frame);
			});
		}
	}



	void StageScreenOnStageClicked(int stageNumber, RectTransform frame)
	{
		Vector3 pos = frame.localPosition;
		pos.x = -700f;
		LeanTween.move(frame, pos, item2DelayTime);

		for (int j = 1; j <= 5; j++)
		{
			int sectionNumber = j;

			var img = stageScreen.transform.Find("bg/frame/item_frame/item" + j + "/item_icon").GetComponent<Image>();
			img.sprite = StageManager.Instance.GetIcon(stageNumber, sectionNumber);

			Button btn = stageScreen.transform.Find("bg/frame/item_frame/item" + j).GetComponent<Button>();
			bool unlock = StageManager.GetInstance().GetStatus(stageNumber, sectionNumber) >= StageManager.Status.Playable;
			btn.transform.Find("lock").gameObject.SetActive(unlock == false);
			btn.onClick.RemoveAllListeners();


			btn.onClick.AddListener(() =>
			{
				if (unlock == false)
				{
					return;
				}
				ExUtils.DebugYellow("StageScreen: item clicked " + stageNumber + "_" + sectionNumber);
				AudioTap();

				ItemManager.instance.ClearItems();
				StageManager.Instance.Load(stageNumber, sectionNumber);

				currentStageNumber = stageNumber;
				currentSectionNumber = sectionNumber;
				StageScreenHide();
				Invoke("Item2ScreenShowGettingItem", item2DelayTime);
			});
		}
	}

	void StageScreenOnItemBackClicked()
	{
		RectTransform frame = stageScreen.transform.Find("bg/frame").GetComponent<RectTransform>();
		Vector3 pos = frame.localPosition;
		pos.x = 0;
		LeanTween.move(frame, pos, item2DelayTime);
	}

	void StageScreenHide(UnityAction action = null)
	{
		canvasShowFlag = false;
		ScreenUIHide(stageScreen);
	}


	/*
	 *	PlayScreen
	 *
	 */
	GameObject playScreen;
	Button playLeftButton;
	Button playRightButton;
	void PlayScreenInit()
	{
		playScreen = canvas.transform.Find("playScreen").gameObject;
		playScreen.gameObject.SetActive(false);

		playScreen.transform.Find("frame/header/btn_hint").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			ad.SetActive(gameObject);
		});
		playScreen.transform.Find("frame/header/btn_stage").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			StageScreenShow();
		});
		playScreen.transform.Find("frame/header/btn_item").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			Item2ScreenShow(StageManager.Instance.GetIcon(currentStageNumber, currentSectionNumber));
		});

		Text txt_header_stage = playScreen.transform.Find("frame/header/stage/txt_stage").GetComponent<Text>();
		this.UpdateAsObservable().Select(_ => currentStageNumber).TakeUntilDestroy(this).Subscribe(_ =>
		{
			if (txt_header_stage != null && txt_header_stage.gameObject.active)
			{
				txt_header_stage.text = currentStageNumber + "";
			}
		});

		Text txt_header_section = playScreen.transform.Find("frame/header/section/txt_section").GetComponent<Text>();
		this.UpdateAsObservable().Select(_ => currentSectionNumber).TakeUntilDestroy(this).Subscribe(_ =>
		{
			if (txt_header_section != null && txt_header_section.gameObject.active)
			{
				txt_header_section.text = "道具" + currentSectionNumber;
			}
		});

		playLeftButton = playScreen.transform.Find("frame/btn_left").GetComponent<Button>();
		playRightButton =	playScreen.transform.Find("frame/btn_right").GetComponent<Button>();
		playLeftButton.onClick.AddListener(PlayScreenOnLeft);
		playRightButton.onClick.AddListener(PlayScreenOnRight);

	}

	public void PlayScreenEnableLeftButton(bool enable)
	{
		playLeftButton.gameObject.SetActive(enable);
	}

	public void PlayScreenEnableRightButton(bool enable)
	{
		playRightButton.gameObject.SetActive(enable);
	}

	void PlayScreenOnLeft()
	{
		ExUtils.DebugYellow("PlayScreenOnLeft");
		AudioTap();
		StageManager.GetInstance().MoveLeft();
	}
	void PlayScreenOnRight()
	{
		ExUtils.DebugYellow("PlayScreenOnRight");
		AudioTap();
		StageManager.GetInstance().MoveRight();
	}

	bool IsAvailableHint()
	{
		return PlayerPrefs.GetInt("stage" + currentStageNumber + "_hint", 0) > 0;
	}

	public void PlayScreenOnHint()
	{
		ad.gameObject.SetActive(true);
		ADManager.Ins.LoadVideoAd(
			() =>
			{
				ShowHint();
			}
		);
		ExUtils.DebugCyan("PlayScreenOnHint allViewed="+ allViewed);
	}

	void ShowHint()
	{
		ExUtils.DebugYellow("ShowHint");
		HintScreenShow();
	}

	void PlayScreenShow(bool startFlag = false)
	{
		playScreen.gameObject.SetActive(true);
	}

	void PlayScreenHide()
	{
		canvasShowFlag = false;
		playScreen.gameObject.SetActive(false);
	}

	/*
	 *	ItemScreen
	 */
	GameObject itemScreen;
	bool clearItemFlag = false;
	void ItemScreenInit()
	{
		itemScreen = canvas.transform.Find("itemScreen").gameObject;
		itemScreen.gameObject.SetActive(false);

		itemScreen.transform.Find("frame/btn_ok").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			ItemScreenHide();

			if (clearItemFlag)
			{
				ClearScreenShow();
			}
		});
	}

	public void ItemScreenShow(Sprite sprite, bool clearItem = true, UnityAction action = null)
	{
		ExUtils.DebugRed("ItemScreenShow");
		canvasShowFlag = true;
		clearItemFlag = StageManager.GetInstance().IsCleared();
		itemScreen.SetActive(true);
		GameObject frame = itemScreen.transform.Find("frame").gameObject;
		itemScreen.transform.Find("frame/item").GetComponent<Image>().sprite = sprite;
		float animTime = item2DelayTime;
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.scale(frame, Vector3.zero, 0));
		seq.append(() =>
		{
			frame.SetActive(true);
		});
		seq.append(LeanTween.scale(frame, Vector3.one, animTime));
		seq.append(animTime);
		seq.append(() =>
		{
			if (action != null)
			{
				action.Invoke();
			}
		});
	}

	void ItemScreenHide(UnityAction action = null)
	{
		ExUtils.DebugRed("ItemScreenHide");
		canvasShowFlag = false;
		itemScreen.SetActive(false);
	}
	/*
	 *	ItemScreen2
	 */
	GameObject item2Screen;
	void Item2ScreenInit()
	{
		item2Screen = canvas.transform.Find("item2Screen").gameObject;
		item2Screen.gameObject.SetActive(false);

		item2Screen.transform.Find("frame/btn_ok").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			Item2ScreenHide();
		});
	}

	public void Item2ScreenShowGettingItem()
	{
		Item2ScreenShow(StageManager.Instance.GetIcon(currentStageNumber, currentSectionNumber));
	}

	public void Item2ScreenShow(Sprite sprite, UnityAction action = null)
	{
		ExUtils.DebugRed("Item2ScreenShow");
		canvasShowFlag = true;
		item2Screen.SetActive(true);
		GameObject frame = item2Screen.transform.Find("frame").gameObject;
		item2Screen.transform.Find("frame/item").GetComponent<Image>().sprite = sprite;
		float animTime = item2DelayTime;
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.scale(frame, Vector3.zero, 0));
		seq.append(() =>
		{
			frame.SetActive(true);
		});
		seq.append(LeanTween.scale(frame, Vector3.one, animTime));
		seq.append(animTime);
		seq.append(() =>
		{
			if (action != null)
			{
				action.Invoke();
			}
		});
	}

	void Item2ScreenHide(UnityAction action = null)
	{
		ExUtils.DebugRed("Item2ScreenHide");
		canvasShowFlag = false;
		item2Screen.SetActive(false);
	}
	/*
	 *	settingScreen
	 */
	GameObject settingScreen;
	void SettingScreenInit()
	{
		settingScreen = canvas.transform.Find("settingScreen").gameObject;
		settingScreen.SetActive(false);

		settingScreen.transform.Find("btn_back").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			SettingScreenHide();
		});

		settingScreen.transform.Find("btns/btn_bgm").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			var button = settingScreen.transform.Find("btns/btn_bgm").GetComponent<BgmButton>();
			bool enable = button.Enabled();
			enable = !enable;
			button.Switch(enable);
		});

		settingScreen.transform.Find("btns/btn_se").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			var button = settingScreen.transform.Find("btns/btn_se").GetComponent<SeButton>();
			bool enable = button.Enabled();
			enable = !enable;
			button.Switch(enable);
		});
		settingScreen.transform.Find("btns/btn_vibration").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			var button = settingScreen.transform.Find("btns/btn_vibration").GetComponent<VibrationButton>();
			bool enable = button.Enabled();
			enable = !enable;
			button.Switch(enable);
		});
	}

	void SettingScreenShow(UnityAction action = null)
	{
		canvasShowFlag = true;
		settingScreen.transform.Find("btns/btn_bgm").GetComponent<BgmButton>().SetUp();
		settingScreen.transform.Find("btns/btn_se").GetComponent<SeButton>().SetUp();
		ScreenUIShow(settingScreen, action);
	}

	void SettingScreenHide(UnityAction action = null)
	{
		canvasShowFlag = false;
		ScreenUIHide(settingScreen, action);
	}


	void ConfirmPopupShow(string msg, UnityAction yes, UnityAction no = null)
	{
		canvasShowFlag = true;
		var popup = canvas.transform.Find("popup").GetComponent<ConfirmPopup>();
		popup.gameObject.SetActive(true);
		popup.Show(msg, yes, no);
	}

	void ConfrimPopupHide()
	{
		var popup = canvas.transform.Find("popup").GetComponent<ConfirmPopup>();
		popup.gameObject.SetActive(false);
		popup.Close();
	}
	/*
	 *	clearScreen
	 */
	GameObject clearScreen;
	[SerializeField] ClearScreenContainer clearScreenContainer;
	void ClearScreenInit()
	{
		clearScreen = canvas.transform.Find("clearScreen").gameObject;
		clearScreen.gameObject.SetActive(false);

		clearScreen.transform.Find("bg/btn_next").GetComponent<Button>().onClick.AddListener(() =>
		{
			TrapManager.Instance.StopMeasure();
			AudioTap();
			ClearScreenHide();
			Clear2ScreenShow();
		});
	}

	Sprite ClearScreenGetSprite()
	{
		Sprite[] result = null;
		switch (currentStageNumber)
		{
		case 1:
			result = clearScreenContainer.result1;
			break;
		case 2:
			result = clearScreenContainer.result2;
			break;
		case 3:
			result = clearScreenContainer.result3;
			break;
		case 4:
			result = clearScreenContainer.result4;
			break;
		}
		if (result.Length == 1)
		{
			return result[0];
		}
		return result[currentSectionNumber - 1];
	}

	public void ClearScreenShow(UnityAction action = null)
	{
		canvasShowFlag = true;
		ScreenUIShow(clearScreen);
		Sprite sprite = ClearScreenGetSprite();
		clearScreen.transform.Find("bg").GetComponent<Image>().sprite = sprite;
	}



	void ClearScreenHide(UnityAction action = null)
	{
		canvasShowFlag = false;
		ScreenUIHide(clearScreen, action);
	}

	public IEnumerator Share(string msg = null, bool withCapture = true)
	{
		ExUtils.DebugYellow("Share");
		if (withCapture)
		{
			ScreenCapture.CaptureScreenshot("image.png");
		}
		yield return new WaitForEndOfFrame();
		string text = SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().ShareMsgTop;
		string URL = SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().ShareLink;
		if (msg != null)
		{
			text = msg;
		}
		yield return new WaitForSeconds(1f);
		try
		{
			SocialConnector.SocialConnector.Share(text, URL, imagePath);
		}
		catch
		{
			try
			{
				SocialConnector.SocialConnector.Share(text, URL, null);
				yield break;
			}
			catch
			{
				SocialConnector.SocialConnector.Share(text, null, null);
				yield break;
			}
		}
	}

	string imagePath
	{
		get { return Application.persistentDataPath + "/image.png"; }
	}

	void QAScreenShow(UnityAction action)
	{
		canvasShowFlag = true;
		var obj = canvas.transform.Find("QandA").gameObject;
		obj.GetComponent<QandALayer>().callback = () => {
			if (action != null)
			{
				action.Invoke();
			}
		};
		obj.SetActive(true);
	}

	/*
	 *	clear2Screen
	 */
	GameObject clear2Screen;

	HideItem[] hideItems;

	void Clear2ScreenInit()
	{
		clear2Screen = canvas.transform.Find("clear2Screen").gameObject;
		clear2Screen.SetActive(false);

		clear2Screen.transform.Find("bg/btns/btn_home").GetComponent<Button>().onClick.AddListener(() =>
		{
			TrapManager.Instance.StopMeasure();
			AudioTap();
			Clear2ScreenHide();
			TopScreenShow(true);
		});
		clear2Screen.transform.Find("bg/btns/btn_share").GetComponent<Button>().onClick.AddListener(() =>
		{
			TrapManager.Instance.StopMeasure();
			AudioTap();
			Clear2ScreenHide();
			StartCoroutine(Share(SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().ShareMsgResult));
		});
		clear2Screen.transform.Find("bg/btns/btn_retry").GetComponent<Button>().onClick.AddListener(() =>
		{
			TrapManager.Instance.StopMeasure();
			AudioTap();
			int stageBuf = currentStageNumber;
			int sectionBuf = currentSectionNumber;
			Clear2ScreenHide();

			currentStageNumber = stageBuf;
			currentSectionNumber = sectionBuf;
			StageManager.Instance.Load(currentStageNumber, currentSectionNumber);
			Invoke("Item2ScreenShowGettingItem", item2DelayTime);
		});
		clear2Screen.transform.Find("bg/btns/btn_next").GetComponent<Button>().onClick.AddListener(() =>
		{
			TrapManager.Instance.StopMeasure();
			AudioTap();
			Clear2ScreenHide();
			Invoke("Item2ScreenShowGettingItem", item2DelayTime);
		});

		hideItems = clear2Screen.transform.Find("bg/frame").GetComponentsInChildren<HideItem>(true);
		Clear2ScreenInitHideItems();
	}

	void Clear2ScreenInitHideItems()
	{
		foreach (HideItem i in hideItems)
		{
			i.SetImage(null);
		}
	}

	void Clear2ScreenSetHideItems()
	{
		for (int i = 0; i < 5; i++)
		{
			Sprite sprite = StageManager.Instance.GetIcon(currentStageNumber, i + 1);
			hideItems[i].SetImage(sprite);
			bool show = (i < currentSectionNumber);
			hideItems[i].Hide(!show);
		}
	}

	void Clear2ScreenShow(UnityAction action = null)
	{
		canvasShowFlag = true;
		Clear2ScreenInitHideItems();
		Clear2ScreenSetHideItems();
		clear2Screen.transform.Find("bg/header/stage/txt_stage").GetComponent<Text>().text = currentStageNumber + "";
		clear2Screen.transform.Find("bg/header/section/txt_section").GetComponent<Text>().text =  "道具" + currentSectionNumber;

		ScreenUIShow(clear2Screen);
	}

	void Clear2ScreenHide(UnityAction action = null)
	{
		canvasShowFlag = false;

		if (StageManager.GetInstance().GetStatus(currentStageNumber, currentSectionNumber) == StageManager.Status.Clear)
		{
			GameClear(true);
		}

		ScreenUIHide(clear2Screen);
	}
	/*
	 *	missScreen
	 */
	GameObject missScreen;
	void MissScreenInit()
	{
		missScreen = canvas.transform.Find("missScreen").gameObject;
		missScreen.SetActive(false);

		missScreen.transform.Find("bg/btn_next").GetComponent<Button>().onClick.AddListener(() =>
		{
			ADManager.Ins.LoadInterstitialAd(
				() =>
				{
					Debug.Log("aa");

					TrapManager.Instance.StopMeasure();
					AudioTap();
					MissScreenHide();
					Miss2ScreenShow();
				}
			);
		});
	}
	void MissScreenShow(UnityAction action = null)
	{
		canvasShowFlag = true;
		missScreen.SetActive(true);
	}
	void MissScreenHide(UnityAction action = null)
	{
		canvasShowFlag = false;

		missScreen.gameObject.SetActive(false);
	}

	/*
	 *	miss2Screen
	 */
	GameObject miss2Screen;
	HideItem[] hideMissItems;
	void Miss2ScreenInit()
	{
		miss2Screen = canvas.transform.Find("miss2Screen").gameObject;
		miss2Screen.SetActive(false);

		miss2Screen.transform.Find("bg/btns/btn_home").GetComponent<Button>().onClick.AddListener(() =>
		{
			TrapManager.Instance.StopMeasure();
			AudioTap();
			Miss2ScreenHide();
			TopScreenShow(true);
		});
		miss2Screen.transform.Find("bg/btns/btn_share").GetComponent<Button>().onClick.AddListener(() =>
		{
			TrapManager.Instance.StopMeasure();
			AudioTap();
			Miss2ScreenHide();
			StartCoroutine(Share(SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().ShareMsgResult));
		});
		miss2Screen.transform.Find("bg/btns/btn_retry").GetComponent<Button>().onClick.AddListener(() =>
		{
			TrapManager.Instance.StopMeasure();
			AudioTap();
			Miss2ScreenHide();
			Invoke("Item2ScreenShowGettingItem", item2DelayTime);
		});

		hideMissItems = miss2Screen.transform.Find("bg/frame").GetComponentsInChildren<HideItem>(true);
		Miss2ScreenInitHideItems();
	}

	void Miss2ScreenInitHideItems()
	{
		foreach (HideItem i in hideMissItems)
		{
			i.SetImage(null);
		}
	}

	void Miss2ScreenSetHideItems()
	{
		for (int i = 0; i < 5; i++)
		{
			Sprite sprite = StageManager.Instance.GetIcon(currentStageNumber, i + 1);
			hideMissItems[i].SetImage(sprite);

			bool show = (i < currentSectionNumber - 1);
			hideMissItems[i].Hide(!show);
		}
	}

	void Miss2ScreenShow(UnityAction action = null)
	{
		canvasShowFlag = true;
		miss2Screen.gameObject.SetActive(true);
		Miss2ScreenInitHideItems();
		Miss2ScreenSetHideItems();
		miss2Screen.transform.Find("bg/header/stage/txt_stage").GetComponent<Text>().text = currentStageNumber + "";
		miss2Screen.transform.Find("bg/header/section/txt_section").GetComponent<Text>().text = "道具" + currentSectionNumber;

		float animTime = 0.2f;
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.moveY(miss2Screen.GetComponent<RectTransform>(), -Screen.height, 0));
		seq.append(() =>
		{
			miss2Screen.gameObject.SetActive(true);
		});
		seq.append(LeanTween.moveY(miss2Screen.GetComponent<RectTransform>(), 0f, animTime).setEaseOutCirc());
		seq.append(animTime);
		seq.append(() =>
		{
			if (action != null)
			{
				action.Invoke();
			}
		});
	}

	void Miss2ScreenHide(UnityAction action = null)
	{
		canvasShowFlag = false;
		float animTime = 0.2f;
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.moveY(miss2Screen.GetComponent<RectTransform>(), -Screen.height, animTime).setEaseOutCirc());
		seq.append(() =>
		{
			miss2Screen.gameObject.SetActive(false);
		});
		seq.append(() =>
		{
			if (action != null)
			{
				action.Invoke();
			}
		});
	}

	/*
	 *	hintScreen
	 */
	GameObject hintScreen;
	bool hintShowFlag;
	void HintScreenInit()
	{
		hintScreen = canvas.transform.Find("hintScreen").gameObject;
		hintScreen.SetActive(false);

		hintScreen.transform.Find("bg/frame/btn_ok").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			HintScreenHide();
		});
	}

	void HintScreenShow(UnityAction action = null)
	{
		if (hintShowFlag == true)
		{
			return;
		}
		hintShowFlag = true;
		canvasShowFlag = true;
		hintScreen.gameObject.SetActive(true);
		hintScreen.transform.Find("bg/frame/txt_msg").GetComponent<Text>().text = StageManager.GetInstance().GetHint(currentStageNumber, currentSectionNumber, -1);
		RectTransform frame = hintScreen.transform.Find("bg/frame").GetComponent<RectTransform>();
		float animTime = 0.2f;
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.alpha(frame, 0, 0));
		seq.append(LeanTween.alpha(frame, 1, item2DelayTime));
		seq.append(animTime);
		seq.append(() =>
		{
			if (action != null)
			{
				action.Invoke();
			}
		});
		hintCounter++;
		SaveStorageInfo();
	}

	void HintScreenHide(UnityAction action = null)
	{
		hintShowFlag = false;
		canvasShowFlag = false;
		hintScreen.gameObject.SetActive(false);
	}

	/*
	 *	TutorialScreenInit
	 */
	GameObject tutorialScreen;
	int tutorialMsgIndex = 0;
	void TutorialScreenInit()
	{
		tutorialScreen = canvas.transform.Find("tutorialScreen").gameObject;
		tutorialScreen.SetActive(false);
		tutorialScreen.GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioTap();
			tutorialMsgIndex++;
			if (tutorialMsgIndex < tutorialMsgs.Length)
			{
				TutorialScreenChangeMsg(tutorialMsgs[tutorialMsgIndex]);
			}
			else
			{
				TutorialScreenHide();
			}
		});
		if (SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().TutorialMsg != null)
		{
			var msgs = SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().TutorialMsg;
			tutorialMsgs = msgs.Split('/');
		}
	}

	void TutorialScreenShow()
	{
		if (currentStageNumber <= SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().ShowMsgUntilStageId)
		{
			canvasShowFlag = true;
			TutorialScreenShowMsg();
		}
	}

	void TutorialScreenShowMsg(string msg = null, UnityAction action = null)
	{
		if (tutorialMsgIndex < tutorialMsgs.Length)
		{
			msg = tutorialMsgs[tutorialMsgIndex];
		}
		else
		{
			msg = tutorialMsgs[tutorialMsgs.Length - 1];
		}
		tutorialScreen.SetActive(true);
		tutorialScreen.transform.Find("frame/txt_msg").GetComponent<Text>().text = msg;
		float animTime = 0.2f;
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.moveY(tutorialScreen.GetComponent<RectTransform>(), -Screen.height, 0));
		seq.append(() =>
		{
			tutorialScreen.gameObject.SetActive(true);
		});
		seq.append(LeanTween.moveY(tutorialScreen.GetComponent<RectTransform>(), 0f, animTime).setEaseOutCirc());
		seq.append(animTime);
		seq.append(() =>
		{
			if (action != null)
			{
				action.Invoke();
			}
		});
	}

	void TutorialScreenChangeMsg(string msg)
	{
		Text txt_msg = tutorialScreen.transform.Find("frame/txt_msg").GetComponent<Text>();
		LTSeq seq = LeanTween.sequence(true);
		seq.append(()=>
		{
			txt_msg.text = "";
		});
		seq.append(0.1f);
		seq.append(()=>{
			txt_msg.text = msg;
		});
	}

	void TutorialScreenHide()
	{
		canvasShowFlag = false;
		tutorialScreen.SetActive(false);
	}


	/*
	 *	ReviewScreenInit
	 */
	GameObject reviewScreen;
	GameObject reviewScreenFrame;
	UnityAction reviewDoneAction;
	void ReviewScreenInit()
	{
		reviewScreen = canvas.transform.Find("reviewScreen").gameObject;
		reviewScreen.SetActive(false);
		reviewScreenFrame = reviewScreen.transform.Find("frame").gameObject;
		reviewScreenFrame.SetActive(false);

		var btn_no = reviewScreenFrame.transform.Find("btns/no").GetComponent<Button>();
		var btn_review = reviewScreenFrame.transform.Find("btns/review").GetComponent<Button>();

		Text msgText = reviewScreenFrame.transform.Find("msg").GetComponent<Text>();
		if (SingletonBehaviour<RemoteDataManager>.Instance == null)
		{
			return;
		}
		msgText.text = SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().DialogReviewAuto;
		btn_no.onClick.AddListener(() =>
		{
			AudioTap();
			ReviewScreenHide();
		});
		btn_review.onClick.AddListener(() =>
		{
			AudioTap();
			Application.OpenURL(SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().ReviewUrl);
			reiviewDone = true;
			SaveStorageInfo();
			ReviewScreenHide();
			if (reviewDoneAction != null)
			{
				reviewDoneAction.Invoke();
			}
		});
	}

	void ReviewScreenShow(bool hint = false, UnityAction action = null)
	{
		ExUtils.DebugYellow("ReviewScreenShow");
		reviewDoneAction = action;
		Text text = reviewScreenFrame.transform.Find("msg").GetComponent<Text>();

		if (hint == true)
		{
			text.text = SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().HintReviewMsg;
		}
		else
		{
			text.text = SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().ReviewMsg;
		}
		reviewScreen.SetActive(true);
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.moveY(reviewScreenFrame.GetComponent<RectTransform>(), -Screen.height, 0));
		seq.append(() =>
		{
			reviewScreenFrame.gameObject.SetActive(true);
		});
		seq.append(LeanTween.moveY(reviewScreenFrame.GetComponent<RectTransform>(), 0f, 0.2f).setEaseOutCirc());
	}

	void ReviewScreenHide()
	{
		reviewScreen.SetActive(false);
	}

	bool delayInsterstitial = false;
	public void ItemFrameOnClose()
	{
		ExUtils.DebugYellow("ItemFrameOnClose");
		delayInsterstitial = false;
	}

	bool reviewShow = false;
	bool CheckReview()
	{
		bool res = false;
		stageCounter++;
		if (reiviewDone)
		{
			return res;
		}
		ExUtils.DebugCyan("CheckReview stageCounter=" + stageCounter + " ReviewCount=" + SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().ReviewCount);
		if (stageCounter >= SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().ReviewCount)
		{
			stageCounter = 0;
			ReviewScreenShow();
			reviewShow = true;
			res = true;
		}
		SaveStorageInfo();
		return res;
	}

	/*
	 *	ShareScreenInit
	 */
	GameObject shareScreen;
	GameObject shareScreenFrame;
	int interstitialCounter = 0;
	void ShareScreenInit()
	{
		shareScreen = canvas.transform.Find("shareScreen").gameObject;
		shareScreen.SetActive(false);
		shareScreenFrame = shareScreen.transform.Find("frame").gameObject;
		shareScreenFrame.SetActive(false);

		var btn_no = shareScreenFrame.transform.Find("btns/no").GetComponent<Button>();
		var btn_share = shareScreenFrame.transform.Find("btns/yes").GetComponent<Button>();

		if (SingletonBehaviour<RemoteDataManager>.Instance == null)
		{
			return;
		}

		btn_no.onClick.AddListener(() =>
		{
			AudioTap();
			ShareScreenHide();
		});
		btn_share.onClick.AddListener(() =>
		{
			AudioTap();
			ShareScreenHide();
			StartCoroutine(Share(null, false));
		});

	}



	void ShareScreenShow()
	{
		ExUtils.DebugYellow("ShareScreenShow");
		shareScreen.SetActive(true);
		LTSeq seq = LeanTween.sequence(true);
		seq.append(LeanTween.moveY(shareScreenFrame.GetComponent<RectTransform>(), -Screen.height, 0));
		seq.append(() =>
		{
			shareScreenFrame.gameObject.SetActive(true);
		});
		seq.append(LeanTween.moveY(shareScreenFrame.GetComponent<RectTransform>(), 0f, 0.2f).setEaseOutCirc());
	}


	void ShareScreenHide()
	{
		shareScreen.SetActive(false);
	}

	int trapCounter = 0;
	int trapMaxCount = 0;

	public bool IsMenuShown()
	{
		ExUtils.DebugRed("IsMenuShown " + canvasShowFlag);
		return canvasShowFlag;
	}


	void RewarAdShow(UnityAction action, UnityAction norewardAction = null)
	{
		ExUtils.DebugCyan("RewarAdShow");
		LTSeq seq = LeanTween.sequence(true);
		seq.append(1f);
		seq.append(() =>
		{
			if (action != null)
			{
				action.Invoke();
			}
		});
	}

	void SetTrapMaxCount()
	{
		trapMaxCount = (int)UnityEngine.Random.RandomRange(1, SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().TrapCount + 1);
		ExUtils.DebugYellow("trapMaxCount=" + trapMaxCount + ", TrapCount=" + SingletonBehaviour<RemoteDataManager>.Instance.GetStatus().TrapCount);
	}

	void RestartAfterInterstitial()
	{
	}

	bool soundOn = true;

	void ChangeSound(Button btn_on, Button btn_off)
	{
		ExUtils.DebugCyan("ChangeSound " + soundOn +" => " + !soundOn);
		soundOn = !soundOn;
		btn_off.gameObject.SetActive(!soundOn);
		btn_on.gameObject.SetActive(soundOn);
		this.AudioMute(! soundOn);
		SaveSound();
	}

	void SaveSound()
	{
		PlayerPrefs.SetInt("soundTag", soundOn == true ? 1 : 0);
		PlayerPrefs.Save();
	}

	void GetSound()
	{
		soundOn = (PlayerPrefs.GetInt("soundTag", 1) == 1 ? true : false);
	}

	public void AudioMute(bool flag)
	{
		if (AudioController.instance == null) return;
		AudioController.instance.masterVolume = (flag == true ? 0 : 1);
		ExUtils.DebugCyan("AudioMute " + flag.ToString());
	}

	public void AudioTap()
	{
		if (AudioController.instance == null) return;
		AudioController.instance.Play(audio_container.push_se[0], AudioController.SoundType.SE,false);
	}

	public void AudioNoise()
	{
		if (AudioController.instance == null) return;
		AudioController.instance.Play(audio_container.push_se[1], AudioController.SoundType.SE,false);

		Invoke("AudioNoiseStop", 1.0f);
	}

	public void AudioNoiseStop()
	{
		if (AudioController.instance == null) return;
		AudioController.instance.Stop(audio_container.push_se[1], AudioController.SoundType.None);
	}

	public void AudioSwitch()
	{
		if (AudioController.instance == null) return;
		AudioController.instance.Play(audio_container.push_se[2], AudioController.SoundType.SE,false);
	}

	[Space(5)]
	[Header("Audio Container")]
	[SerializeField] Container.AudioContainer audio_container = null;
	void AudioTitle()
	{
		if (AudioController.instance == null) return;
		AudioController.instance.Play(audio_container.push_se[3], AudioController.SoundType.SE, false);
	}
}
