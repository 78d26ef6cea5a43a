/*
 * Exercises game components that no screen shows by building each one from just the children and
 * fields it looks up, then stepping the engine with the inherited Frame and Run helpers and
 * checking the results. Widget, Audio and Adjusted create a GameObject inactive, set the
 * component's fields through With, and only then activate it, so the component's start-up sees
 * those fields. OnTallScreen switches to a 1125 x 2436 screen and restores 750 x 1334 in a finally
 * block, so a failed assertion cannot leave the tall size for later tests. PlayerPrefs, Screen,
 * PrefabManager.goList, OnlyOne.Calls and the engine driver's input and exception count are shared
 * static state, and tests that read them set them first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Container;
using DentedPixel;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;
using SoundType = AudioController.SoundType;
using TapticPlugin;

// Components that no screen shows, each built from just what it looks up.
public class ComponentTests : SceneTest
{
    // An inactive UI object with an Image and the component T, its fields set, then activated.
    static T Widget<T>(params object[] pairs) where T : MonoBehaviour
    {
        // The RectTransform makes it a UI object; activation is held back until With has set the
        // fields.
        GameObject go = new GameObject(typeof(T).Name, typeof(RectTransform));
        go.SetActive(false);
        go.AddComponent<Image>();
        T c = With(go.AddComponent<T>(), pairs);
        go.SetActive(true);
        return c;
    }

    /// <summary>
    /// Builds a controller whose container holds one music clip and one tap sound and whose mixer
    /// is new; the single Frame lets its start-up run before anything plays, and the container is
    /// handed out so clips can be compared.
    /// </summary>
    static AudioController Audio(out AudioContainer box)
    {
        box = ScriptableObject.CreateInstance<AudioContainer>();
        box.bgm = Scene.Clip("bgm");
        box.push_se = new[] { Scene.Clip("tap") };
        GameObject go = new GameObject("AudioController");
        go.SetActive(false);
        AudioController audio = With(go.AddComponent<AudioController>(), "mixer", new AudioMixer(), "audio_container", box);
        go.SetActive(true);
        Frame();
        return audio;
    }

    // Runs the action on a 1125 x 2436 screen, then restores the default one.
    static void OnTallScreen(Action action)
    {
        Screen.width = 1125;
        Screen.height = 2436;
        try
        {
            action();
        }
        finally
        {
            Screen.width = 750;
            Screen.height = 1334;
        }
    }

    [Fact]
    public void AudioControllerPlaysThroughAPoolThatGrowsAndSwitches()
    {
        AudioContainer box;
        AudioController audio = Audio(out box);
        AudioClip[] se = Enumerable.Range(0, 5).Select(i => Scene.Clip("se" + i)).ToArray();
        Func<int> sources = () => audio.GetComponentsInChildren<AudioSource>(true).Length;

        // Four clips playing at once are expected to need four sources; a fifth, while those still
        // play, makes the pool grow to five.
        for (int i = 0; i < 4; i++)
        {
            audio.Play(se[i]);
        }
        Assert.Equal(4, sources());
        audio.Play(se[4]);
        Assert.Equal(5, sources());
        Assert.All(se, clip => Assert.True(audio.IsPlaying(clip, SoundType.SE)));
        Assert.False(audio.IsPlaying(se[0], SoundType.BGM));
        // Stop with a clip stops just that clip; Stop with null and a type is expected to stop
        // every clip of that type.
        audio.Stop(se[0]);
        Assert.False(audio.IsPlaying(se[0]));
        audio.Stop(null, SoundType.SE);
        Assert.DoesNotContain(se, clip => audio.IsPlaying(clip));

        // With sound effects off, Play starts nothing; turning music off is expected to stop the
        // playing music, and turning it on again to restart it.
        audio.SetSeEnabled(false);
        audio.Play(se[0]);
        Assert.False(audio.IsPlaying(se[0]));
        audio.SetSeEnabled(true);
        audio.PlayBGM();
        Assert.True(audio.IsPlaying(box.bgm, SoundType.BGM));
        audio.SetBgmEnabled(false);
        Assert.False(audio.IsPlaying(box.bgm));
        audio.SetBgmEnabled(true);
        Assert.True(audio.IsPlaying(box.bgm, SoundType.BGM));

        // The mixer is read straight from the private field; it starts at 0 dB, and a master
        // volume of 0.5 is expected to show as -40 dB.
        AudioMixer mixer = (AudioMixer)Scene.Get(audio, "mixer");
        float db;
        mixer.GetFloat("MasterVolume", out db);
        Assert.Equal(0f, db);
        audio.masterVolume = 0.5f;
        mixer.GetFloat("MasterVolume", out db);
        Assert.Equal(-40f, db);
    }

    // Each button starts from its saved tag (off), then Switch turns it on.
    [Fact]
    public void SoundAndVibrationButtonsFollowTheirSavedTagsAndSwitch()
    {
        AudioContainer box;
        AudioController audio = Audio(out box);
        audio.PlayBGM();
        // The tags are stored as 0 before any button exists, since each button takes its starting
        // state when activated.
        foreach (string tag in new[] { "BGM_Tag", "SE_Tag", "Vibration_Tag" })
        {
            PlayerPrefs.SetInt(tag, 0);
        }
        PlayerPrefs.Save();
        // The first sprite is the on image and the second the off image, as the Shows checks
        // expect.
        Sprite[] sprites = { Scene.Blank("on"), Scene.Blank("off") };
        BgmButton bgm = Widget<BgmButton>("sprites", sprites);
        SeButton se = Widget<SeButton>("sprites", sprites);
        VibrationButton vibration = Widget<VibrationButton>("sprites", sprites);

        Assert.False(bgm.Enabled() || se.Enabled() || vibration.Enabled());
        Assert.All(new MonoBehaviour[] { bgm, se, vibration }, b => Assert.Equal("off", Shows(b)));
        // With music and effects off, a tap is expected to play neither the music nor the tap
        // sound and to leave vibration off.
        audio.PlayTap();
        Assert.False(audio.IsPlaying(box.bgm) || audio.IsPlaying(box.push_se[0]));
        Assert.False(TapticManager.isVibrateOn);

        bgm.Switch(true);
        se.Switch(true);
        vibration.Switch(true);
        Assert.All(new MonoBehaviour[] { bgm, se, vibration }, b => Assert.Equal("on", Shows(b)));
        Assert.All(new[] { "BGM_Tag", "SE_Tag", "Vibration_Tag" }, tag => Assert.Equal(1, PlayerPrefs.GetInt(tag)));
        // After switching on, the same tap is expected to play the tap sound, start the music, and
        // turn vibration on.
        audio.PlayTap();
        Assert.True(audio.IsPlaying(box.bgm) && audio.IsPlaying(box.push_se[0]));
        Assert.True(TapticManager.isVibrateOn);
    }

    [Fact]
    public void RemoteDataGivesTheAndroidEntriesAndSavesTheMessages()
    {
        // With no data yet, GetStatus gives a built-in review message, and the component is
        // expected to have written res/MsgData.bin with that text broken onto lines.
        RemoteDataManager remote = new GameObject("RemoteDataManager").AddComponent<RemoteDataManager>();
        string file = Path.Combine(Application.persistentDataPath, "res", "MsgData.bin");
        Assert.Equal("よかったらレビューをお願いします。", remote.GetStatus().ReviewMsg);
        Assert.Contains("よかったら" + Environment.NewLine + "レビュー", File.ReadAllText(file));

        // The JSON has both an iOS and an _android entry for status and trap; the _android ones
        // are expected to win, so ShareLink is a<BR>b and the traps average 2 and 3, while the
        // saved file turns <BR> into a line break.
        RemoteDataManager.SaveMsgData("{\"status\": {\"share_link\": \"ios\"}, \"status_android\": {\"share_link\": \"a<BR>b\"}, "
            + "\"trap\": [{\"avarage\": 1}], \"trap_android\": [{\"avarage\": 2}, {\"avarage\": 3}]}");
        Assert.Equal("a<BR>b", remote.GetStatus().ShareLink);
        Assert.Equal(new[] { 2.0, 3.0 }, remote.GetTrap().Select(t => t.Avarage));
        Assert.Contains("a" + Environment.NewLine + "b", File.ReadAllText(file));

        Assert.Equal(0.5, RemoteDataManager.LoadJsonDataFromJsonText<Trap>("{\"appear\": 0.5}").Appear);
        // Malformed JSON is expected to give null and log exactly one exception, which
        // ExpectedExceptions allows.
        ExpectedExceptions = 1;
        Assert.Null(RemoteDataManager.LoadJsonDataFromJsonText<Trap>("not json"));
    }

    /// <summary>
    /// Gives the cell its two marks, thumbnail and stage text with no sprites, then runs Setup for
    /// the given number and state.
    /// </summary>
    static CellStage Cell(int number, StageData.StageState state)
    {
        GameObject go = new GameObject("cell", typeof(RectTransform));
        foreach (string path in new[] { "Thumbnail", "Thumbnail/next", "Thumbnail/checked" })
        {
            Scene.Img(go, path, null);
        }
        Scene.Txt(go, "txt_stage");
        CellStage cell = go.AddComponent<CellStage>();
        cell.stageData = new StageData { number = number, state = state };
        cell.Setup();
        return cell;
    }

    /// <summary>
    /// Sums a cell up as the thumbnail sprite name, the stage text, the tint as white or gray (?
    /// for any other), and which marks are active.
    /// </summary>
    static string Look(CellStage cell)
    {
        Image thumb = cell.transform.Find("Thumbnail").GetComponent<Image>();
        return thumb.sprite.name + " " + cell.transform.Find("txt_stage").GetComponent<Text>().text
            + (thumb.color.Equals(Color.white) ? " white" : thumb.color.Equals(Color.gray) ? " gray" : " ?")
            + (On(cell, "Thumbnail/next") ? " next" : "") + (On(cell, "Thumbnail/checked") ? " checked" : "");
    }

    [Fact]
    public void CellStageShowsThumbnailNameAndState()
    {
        // Only stage 2 has a saved name; stages without one are expected to show ---, an open
        // stage the next mark, a cleared one the checked mark, and a locked one a gray tint with
        // neither.
        PlayerPrefs.SetString("stage_name_2", "Kitchen");
        Assert.Equal("stage_002 02_Kitchen white next", Look(Cell(2, StageData.StageState.Open)));
        Assert.Equal("stage_001 01_--- white checked", Look(Cell(1, StageData.StageState.Clear)));
        Assert.Equal("stage_003 03_--- gray", Look(Cell(3, StageData.StageState.Lock)));
    }

    [Fact]
    public void ConfirmPopupSlidesUpCallsBackAndSlidesOut()
    {
        GameObject popup = new GameObject("popup", typeof(RectTransform));
        popup.SetActive(false);
        GameObject frame = Scene.Img(popup, "frame", null);
        // The frame rests at y = 100; Show is expected to drop it to -Screen.height / 2, -667 on
        // the default screen, and slide it back to 100 within 0.3 seconds.
        frame.transform.position = new Vector3(0f, 100f, 0f);
        Button yes = Scene.Btn(popup, "frame/btns/btn_yes").GetComponent<Button>();
        Button no = Scene.Btn(popup, "frame/btns/btn_no").GetComponent<Button>();
        Text msg = Scene.Txt(popup, "frame/txt_msg").GetComponent<Text>();
        ConfirmPopup confirm = popup.AddComponent<ConfirmPopup>();
        popup.SetActive(true);
        List<string> calls = new List<string>();

        confirm.Show("Quit?", () => calls.Add("yes"), () => calls.Add("no"));
        Assert.Equal("Quit?", msg.text);
        Assert.Equal(-Screen.height / 2f, frame.transform.position.y);
        Run(0.3f);
        Assert.True(frame.activeSelf && no.gameObject.activeSelf);
        Assert.Equal(100f, frame.transform.position.y, 3);
        // Clicking no is expected to run only the no callback and, after the slide out, hide the
        // frame and deactivate the popup.
        no.onClick.Invoke();
        Run(0.3f);
        Assert.Equal(new[] { "no" }, calls);
        Assert.False(frame.activeSelf || popup.activeSelf);

        // The popup is reactivated for reuse; with a null no callback, Show is expected to hide
        // the no button.
        popup.SetActive(true);
        confirm.Show("Sure?", () => calls.Add("yes"), null);
        Run(0.3f);
        Assert.False(no.gameObject.activeSelf);
        yes.onClick.Invoke();
        Run(0.3f);
        Assert.Equal(new[] { "no", "yes" }, calls);
        Assert.False(popup.activeSelf);
    }

    [Fact]
    public void TrolControlAnimatesMovesAndTurnsWithTheKeys()
    {
        GameObject troll = new GameObject("troll");
        Animator anim = troll.AddComponent<Animator>();
        troll.AddComponent<CharacterController>();
        troll.AddComponent<TrolControl>();
        // Key 2 and up with Vertical at 1 are expected to set battle 1 and moving 2, and one frame
        // moves the troll 6 x 2 x FrameTime along z.
        EngineDriver.KeyDown("2");
        EngineDriver.KeyDown("up");
        EngineDriver.SetAxis("Vertical", 1f);
        Frame();
        Dictionary<string, int> integers = (Dictionary<string, int>)Scene.Get(anim, "integers");
        Assert.Equal(1, integers["battle"]);
        Assert.Equal(2, integers["moving"]);
        Assert.Equal(6f * 2f * EngineDriver.FrameTime, troll.transform.position.z, 4);

        // Trading key 2 for key 1 leaves battle and drops moving to 1; the frame adds 6 x 1 x
        // FrameTime, so z totals 6 x 3 x FrameTime.
        EngineDriver.KeyUp("2");
        EngineDriver.KeyDown("1");
        Frame();
        Assert.Equal(0, integers["battle"]);
        Assert.Equal(1, integers["moving"]);
        Assert.Equal(6f * 3f * EngineDriver.FrameTime, troll.transform.position.z, 4);

        // With only Horizontal at 1, half a second of turning is expected to reach a yaw of 30
        // degrees, that is 60 degrees a second.
        EngineDriver.KeyUp("up");
        EngineDriver.SetAxis("Vertical", 0f);
        EngineDriver.SetAxis("Horizontal", 1f);
        Run(0.5f);
        Assert.Equal(30f, troll.transform.rotation.eulerAngles.y, 1);
    }

    [Fact]
    public void CamerasScaleTheirFieldOfViewToTheScreen()
    {
        OnTallScreen(() =>
        {
            GameObject cam = new GameObject("Main Camera");
            cam.tag = "MainCamera";
            Camera main = cam.AddComponent<Camera>();
            GameObject rig = new GameObject("rig");
            CameraMain cameraMain = rig.AddComponent<CameraMain>();
            Camera sub = new GameObject("sub").AddComponent<Camera>();
            CameraSub cameraSub = sub.gameObject.AddComponent<CameraSub>();
            Frame();
            // Scales 52 degrees by the tall aspect over the default one: 2436 / 1125 ≈ 2.165 over
            // 1334 / 750 ≈ 1.779 is about 1.217, giving about 63.3 degrees.
            float fov = 2436f / 1125f / (1334f / 750f) * 52f;
            // CameraMain is expected to parent the camera tagged MainCamera under its own object
            // and set quality level 1; CameraSub to copy that field of view and start disabled.
            Assert.Same(rig.transform, main.transform.parent);
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            Assert.Equal(fov, main.fieldOfView, 3);
            Assert.Equal(fov, sub.fieldOfView, 3);
            Assert.False(sub.enabled);

            // ChangeFov(2) is expected to keep the old value after 0.85 seconds and reach 58/52 of
            // it by 1.95 seconds.
            cameraMain.ChangeFov(2);
            Run(0.85f);
            Assert.Equal(fov, main.fieldOfView, 3);
            Run(1.1f);
            Assert.Equal(fov * 58f / 52f, main.fieldOfView, 3);

            // Enabling the sub camera is expected to replace its 60 degrees with the main camera's
            // value.
            sub.fieldOfView = 60f;
            cameraSub.Enable(true);
            Assert.True(sub.enabled);
            Assert.Equal(fov, sub.fieldOfView, 3);
            cameraSub.Enable(false);
            Assert.False(sub.enabled);
        });
    }

    /// <summary>
    /// The flag picks a UI object or a plain one; both start at local y = 100, with scale 0.8 and
    /// offset 50 for tall screens and 1.2 and 10 otherwise.
    /// </summary>
    static Transform Adjusted(bool rect)
    {
        GameObject go = rect ? new GameObject("ui", typeof(RectTransform)) : new GameObject("sprite");
        go.SetActive(false);
        go.transform.localPosition = new Vector3(0f, 100f, 0f);
        With(go.AddComponent<UIAdjust>(), "adjustScale", 0.8f, "adjustScale_Normal", 1.2f, "adjustY_Aspect_Over2", 50f, "adjustY_Normal", 10f);
        go.SetActive(true);
        return go.transform;
    }

    [Fact]
    public void UIAdjustPicksOffsetAndScaleByAspect()
    {
        // The default screen's aspect, 1334 / 750 ≈ 1.78, takes the normal values: y = 100 + 10 =
        // 110, scale 1.2; the tall one, 2436 / 1125 ≈ 2.17, is over 2, so y = 100 + 50 = 150,
        // scale 0.8.
        Transform normal = Adjusted(false);
        Assert.Equal(new Vector3(0f, 110f, 0f), normal.position);
        Assert.Equal(Vector3.one * 1.2f, normal.localScale);
        OnTallScreen(() =>
        {
            Transform tall = Adjusted(true);
            Assert.Equal(new Vector3(0f, 150f, 0f), tall.localPosition);
            Assert.Equal(Vector3.one * 0.8f, tall.localScale);
        });
    }

    static string Shows(Component c)
    {
        Sprite sprite = c.GetComponent<Image>().sprite;
        return sprite == null ? null : sprite.name;
    }

    // BackgroundEffect plays its frames every second, StageNextEffect every half second,
    // ClearAnimationLeft once after half a second; ClearAnimation shows the first frame, plays the rest
    // after its delay, and the hidden kind appears just before and is gone after.
    [Fact]
    public void FrameAnimationsPlayTheirSpritesOnTheirImage()
    {
        Sprite[] frames = Enumerable.Range(0, 4).Select(i => Scene.Blank("f" + i)).ToArray();
        BackgroundEffect background = Widget<BackgroundEffect>("sprites", frames);
        StageNextEffect next = Widget<StageNextEffect>("sprites", frames);
        ClearAnimationLeft left = Widget<ClearAnimationLeft>("sprites", frames);
        ClearAnimation hidden = Widget<ClearAnimation>("sprites", frames, "beforeDisable", true, "afterDisable", true);
        ClearAnimation kept = Widget<ClearAnimation>("sprites", frames);
        hidden.StartAnimation();
        kept.StartAnimation();
        // With beforeDisable set, StartAnimation is expected to hide the object at once.
        Assert.False(hidden.gameObject.activeSelf);
        Run(0.4f);
        Assert.Equal(new[] { null, null, null, "f0" }, new[] { Shows(background), Shows(next), Shows(left), Shows(kept) });
        Run(0.6f);
        Assert.Equal(new[] { null, "f0", "f3" }, new[] { Shows(background), Shows(next), Shows(left) });
        Assert.True(hidden.gameObject.activeSelf);
        Run(0.4f);
        Assert.Equal("f3", Shows(background));
        // Clearing the sprite shows that BackgroundEffect sets it again on its next cycle, ending
        // once more on f3.
        background.GetComponent<Image>().sprite = null;
        Run(1f);
        Assert.Equal("f3", Shows(background));
        Assert.False(hidden.gameObject.activeSelf);
        Assert.Equal(new[] { "f3", "f3" }, new[] { Shows(hidden), Shows(kept) });
    }

    /// <summary>
    /// Maps the z euler angle from 0..360 to -180..180, so 350 reads as -10 and a swing back past
    /// zero is seen.
    /// </summary>
    static float Angle(Transform t)
    {
        float z = t.localRotation.eulerAngles.z;
        return z > 180f ? z - 360f : z;
    }

    // The review badge rocks 10 degrees and back, the sound button bobs up and back, the
    // title turns half round every 10 frames.
    [Fact]
    public void TopAnimationsRockBobAndTurn()
    {
        Transform review = Widget<TopReviewAnimation>().transform;
        GameObject sound = new GameObject("sound");
        sound.transform.position = new Vector3(0f, 10f, 0f);
        sound.AddComponent<TopSoundAnimation>();
        Transform title = Widget<TopTitleEffect>().transform;
        List<float> angles = new List<float>();
        List<float> heights = new List<float>();
        List<float> turns = new List<float>();
        // Sixty frames give each animation room for a full swing; each series is checked for its
        // peak and then for the lowest value after it, to show it came back.
        for (int frame = 0; frame < 60; frame++)
        {
            Frame();
            angles.Add(Angle(review));
            heights.Add(sound.transform.position.y);
            turns.Add(Angle(title));
        }
        Assert.Equal(10f, angles.Max(), 3);
        Assert.Equal(0f, angles.Skip(angles.IndexOf(angles.Max())).Min(), 3);
        // The sound button is expected to rise by Screen.height / 100, 13.34 on the default
        // screen, above its start at 10.
        Assert.Equal(10f + Screen.height / 100f, heights.Max(), 3);
        Assert.Equal(10f, heights.Skip(heights.IndexOf(heights.Max())).Min(), 3);
        // Index 11 falls after the first ten-frame half turn, read as plus or minus 180 through
        // Angle, hence Math.Abs; index 21 after the second, back at 0.
        Assert.Equal(180f, Math.Abs(turns[11]), 3);
        Assert.Equal(0f, turns[21], 3);
    }

    // CheckTopContinue picks its sprite; HideItem shows the shown or hidden image of its sprite.
    [Fact]
    public void ContinueButtonAndHideItemShowTheRightImage()
    {
        CheckTopContinue check = Widget<CheckTopContinue>("continueSprites", new[] { Scene.Blank("start"), Scene.Blank("continue") });
        // The frame lets CheckTopContinue pick its sprite on start; calling CheckContinue with no
        // argument is expected to return to the start sprite.
        Frame();
        Assert.Equal("start", Shows(check));
        check.CheckContinue(true);
        Assert.Equal("continue", Shows(check));
        check.CheckContinue();
        Assert.Equal("start", Shows(check));

        GameObject go = new GameObject("item1", typeof(RectTransform));
        Scene.Img(go, "show", null);
        Scene.Img(go, "hide", null);
        HideItem item = go.AddComponent<HideItem>();
        Func<string> look = () => (On(item, "show") ? "show " : "") + (On(item, "hide") ? "hide" : "");
        // With no image set, Hide(false) shows neither child; once a sprite is set it shows the
        // show child and puts the sprite on the hide child; Hide() swaps to the hide child, and a
        // null image hides both.
        item.Hide(false);
        Assert.Equal("", look());
        item.SetImage(Scene.Blank("pen"));
        item.Hide(false);
        Assert.Equal("show ", look());
        Assert.Equal("pen", Shows(item.transform.Find("hide")));
        item.Hide();
        Assert.Equal("hide", look());
        item.SetImage(null);
        Assert.Equal("", look());
    }

    [Fact]
    public void LeanPoolHandsOutFreeObjectsRoundRobin()
    {
        // The prefab sits under an inactive holder, and the copies made by init are expected to be
        // inactive and parented under the pool object.
        GameObject holder = new GameObject("holder");
        holder.SetActive(false);
        GameObject prefab = new GameObject("bullet");
        prefab.transform.SetParent(holder.transform, false);
        GameObject parent = new GameObject("pool");
        LeanPool pool = new LeanPool();
        GameObject[] items = pool.init(prefab, 3, parent.transform);
        Assert.All(items, go => Assert.False(go.activeSelf || go.transform.parent != parent.transform));

        // The pool built from a prefab is expected to hand items out strictly in turn, 0, 1, 2,
        // then 0 again, including items still out; giveup only deactivates an item.
        Assert.Same(items[0], pool.retrieve());
        Assert.Same(items[1], pool.retrieve());
        pool.giveup(items[0]);
        Assert.False(items[0].activeSelf);
        Assert.Same(items[2], pool.retrieve());
        Assert.Same(items[0], pool.retrieve());
        Assert.Same(items[1], pool.retrieve());
        Assert.Same(items[2], pool.retrieve());

        // Pools over existing objects are expected to skip active ones: the untracked pool gives
        // the free object, then null, and a pool holding only an active object gives null.
        GameObject[] own = { new GameObject("inUse"), new GameObject("free") };
        own[1].SetActive(false);
        LeanPool untracked = new LeanPool();
        untracked.init(own, false);
        Assert.Same(own[1], untracked.retrieve());
        Assert.Null(untracked.retrieve());
        LeanPool busy = new LeanPool();
        busy.init(new[] { own[0] });
        Assert.Null(busy.retrieve());
    }

    [Fact]
    public void ExUtilsKillsAndFlips()
    {
        GameObject go = new GameObject("go");
        GameObject child = new GameObject("child");
        child.transform.SetParent(go.transform, false);
        GameObject idle = new GameObject("idle");
        idle.SetActive(false);
        // KillGo is expected to deactivate an active object at once and destroy it and its
        // children by the end of the frame, leaving an inactive object and null alone.
        ExUtils.KillGo(go);
        ExUtils.KillGo(idle);
        ExUtils.KillGo(null);
        Assert.False(go.activeSelf);
        Frame();
        // Compared with == so that a destroyed object counts as null even though the reference is
        // still set.
        Assert.True(go == null && child == null);
        Assert.True(idle != null);

        // Flip is expected to negate each x in place and reverse the winding of each triangle, 0,
        // 1, 2 becoming 2, 1, 0.
        Mesh mesh = new Mesh();
        mesh.vertices = new[] { new Vector3(1f, 2f, 3f), new Vector3(-4f, 5f, 6f), new Vector3(0f, 0f, 1f) };
        mesh.triangles = new[] { 0, 1, 2 };
        Assert.Same(mesh, ExUtils.Flip(mesh));
        Assert.Equal(new[] { -1f, 4f, 0f }, mesh.vertices.Select(v => v.x));
        Assert.Equal(new[] { 2, 1, 0 }, mesh.triangles);
        Assert.Null(ExUtils.Flip(null));

        GameObject turned = new GameObject("turned");
        turned.transform.position = new Vector3(2f, 1f, 0f);
        turned.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
        // Mirrors x, 2 to -2, and turns a yaw of 30 into 360 - 30 = 330; passing false is expected
        // to leave the rotation as it is.
        ExUtils.FlipPosition(turned);
        Assert.Equal(new Vector3(-2f, 1f, 0f), turned.transform.position);
        Assert.Equal(330f, turned.transform.rotation.eulerAngles.y, 2);
        ExUtils.FlipPosition(turned, false);
        Assert.Equal(330f, turned.transform.rotation.eulerAngles.y, 2);
    }

    static void Nothing()
    {
    }

    // One in the scene is found, and once its scene is gone another is made; with none one is made,
    // named after the type and kept across scene loads; once the application quits no more are made.
    static void FindOrMake<TFound, TMade>(Func<TFound> found, Func<TMade> made) where TFound : MonoBehaviour where TMade : MonoBehaviour
    {
        TFound placed = new GameObject("placed").AddComponent<TFound>();
        Assert.Same(placed, found());
        TMade first = made();
        Assert.Equal(typeof(TMade).ToString(), first.name);
        // The Empty scene is built by the no-op Nothing, so after loading it only objects kept
        // across loads remain.
        EngineDriver.RegisterScene("Empty", Nothing);
        EngineDriver.LoadScene("Empty");
        Assert.True(placed == null);
        Assert.True(first != null);
        Assert.NotNull(found());
        EngineDriver.Quit();
        Assert.Null(made());
    }

    [Fact]
    public void SingletonsFindOrMakeTheirOneInstance()
    {
        FindOrMake(() => FoundSingleton.Instance, () => MadeSingleton.Instance);
        FindOrMake(() => FoundManagerSingleton.Instance, () => MadeManagerSingleton.Instance);

        // A second OnlyOne is expected to log one exception, stay out of Instance and skip its
        // awake hook; destroying the first clears Instance and runs its destroy hook by the end of
        // the frame.
        OnlyOne first = new GameObject("first").AddComponent<OnlyOne>();
        Assert.Same(first, OnlyOne.Instance);
        ExpectedExceptions = 1;
        new GameObject("second").AddComponent<OnlyOne>();
        Assert.Equal(1, EngineDriver.ExceptionCount);
        Assert.Same(first, OnlyOne.Instance);
        // No frame has run yet, so the start hook has added nothing.
        Assert.Equal(new[] { "awake first" }, OnlyOne.Calls);
        UnityEngine.Object.Destroy(first.gameObject);
        Frame();
        Assert.True(OnlyOne.Instance == null);
        Assert.Equal("destroy first", OnlyOne.Calls.Last());
    }

    // Lit objects are collected at their start, others when first seen, each once.
    [Fact]
    public void PrefabHelperCollectsLitAndVisibleObjects()
    {
        // goList is static and shared with earlier runs, so it is emptied before the manager is
        // made.
        PrefabManager.goList.Clear();
        new GameObject("PrefabManager").AddComponent<PrefabManager>();
        GameObject lamp = new GameObject("lamp");
        lamp.AddComponent<Light>();
        lamp.AddComponent<SpriteRenderer>();
        lamp.AddComponent<PrefabHelper>();
        GameObject box = new GameObject("box");
        SpriteRenderer boxRenderer = box.AddComponent<SpriteRenderer>();
        boxRenderer.enabled = false;
        box.AddComponent<PrefabHelper>();
        // The lamp has a Light and is expected to be collected on its first frame; the box's
        // renderer is off, so it is not yet.
        Frame();
        Assert.Equal(new[] { lamp }, PrefabManager.goList);

        // Showing, hiding and showing the box again is expected to add it only once.
        foreach (bool shown in new[] { true, false, true })
        {
            boxRenderer.enabled = shown;
            Frame();
        }
        Assert.Equal(new[] { lamp, box }, PrefabManager.goList);
    }
}

/// <summary>
/// Found types are placed in the scene by FindOrMake, Made types are only ever created through
/// Instance.
/// </summary>
public class FoundSingleton : Singleton<FoundSingleton>
{
}

public class MadeSingleton : Singleton<MadeSingleton>
{
}

public class FoundManagerSingleton : manager.Singleton<FoundManagerSingleton>
{
}

public class MadeManagerSingleton : manager.Singleton<MadeManagerSingleton>
{
}

/// <summary>
/// Records each hook with the object's name in the static Calls list, which nothing shown clears,
/// so entries from every instance accumulate in order.
/// </summary>
public class OnlyOne : SingletonBehaviour<OnlyOne>
{
    public static readonly List<string> Calls = new List<string>();

    protected override void AwakeInternal()
    {
        Calls.Add("awake " + name);
    }

    protected override void StartInternal()
    {
        Calls.Add("start " + name);
    }

    protected override void OnDestroyInternal()
    {
        Calls.Add("destroy " + name);
    }
}
