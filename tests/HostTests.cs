/*
 * Drives the game through the host's text commands and checks the printed result. Commands.Start
 * boots the scene, and Commands.Run carries out a tap, drag, wait, pause or resume line and
 * returns what it printed. The assertions pick screen lines, room lists and tap targets out of
 * that text, or read scene objects and PlayerPrefs directly. Drive holds the shared steps: finding
 * a screen line, getting into the room, and restarting while keeping
 * Application.persistentDataPath, which is how saving is checked. The expected values come from
 * the raw config JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using Newtonsoft.Json.Linq;
using Notification;
using UnityEngine;
using Xunit;

// Helpers for driving the host's scene, shared by HostTests and ProgressTests.
static class Drive
{
    /// <summary>The "screen NAME..." line of a printed screen, or null when that screen is not shown.</summary>
    public static string Screen(string text, string name)
    {
        // The "screen NAME" line is matched exactly, or followed by ":" and its fields, so a name
        // only matches whole. For example, "item" does not match "screen itemScreen:
        // item=cushion".
        return text.Split('\n').FirstOrDefault(l => l == "screen " + name || l.StartsWith("screen " + name + ":"));
    }

    public static string Run(params string[] lines)
    {
        // Runs the lines in order and concatenates their printed output, so a caller can search
        // one text for the whole sequence.
        return string.Concat(lines.Select(Commands.Run));
    }

    /// <summary>Start, then past the top screen and the tool screen, into the room of the saved section.</summary>
    public static string Play()
    {
        Commands.Start();
        // The start button and then the tool screen's OK must both be tapped before the room is
        // uncovered. Only the output of these two taps is returned, not Start's.
        return Run("tap topScreen/bg/btn_start", "tap item2Screen/frame/btn_ok");
    }

    /// <summary>A new start of the app on the same saved data (only what was saved survives).</summary>
    public static string Restart()
    {
        // The exception count is checked before Reset, as EngineTest.Dispose also reads it before
        // resetting, so script exceptions from the first run are not lost across the restart.
        Assert.Equal(0, EngineDriver.ExceptionCount);
        EngineDriver.Reset();
        return Commands.Start();
    }

    public static GameObject Obj(string path)
    {
        GameObject go = Commands.Resolve(path);
        // A missing path fails the test at the lookup rather than as a null reference later on.
        Assert.NotNull(go);
        return go;
    }

    public static T Room<T>(string name) where T : Component
    {
        // Rooms are instantiated prefabs named "StageS_N(Clone)". This helper always looks in
        // Stage1_1's room, so it only suits tests that stay in section 1-1.
        return Obj("Stage1_1(Clone)/" + name).GetComponent<T>();
    }

    public static StageManager.Status Status(int stage, int section)
    {
        return StageManager.Instance.GetStatus(stage, section);
    }

    public static string Inventory()
    {
        // Item names are joined with spaces in GetItemArray's order. An empty inventory gives "".
        return string.Join(" ", ItemManager.instance.GetItemArray().Select(i => i.name));
    }

    /// <summary>The config the game reads, as a test reads it: straight from the Resources file.</summary>
    public static JObject Config()
    {
        // The JSON is read from the test output folder rather than through the game's loader, so
        // the game's output is compared against the file's own values.
        return JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "com_mask_kataomoi.json")));
    }
}

public class HostTests : EngineTest
{
    [Fact]
    public void StartShowsTopOverPlayScreenAndReadsSavedSection()
    {
        // On start the room header reads view centre, and topScreen is printed above the play
        // screen, which shows the stage number and the section label.
        string text = Commands.Start();
        Assert.Contains("== Stage1_1, view centre\n", text);
        Assert.Equal("screen topScreen", Drive.Screen(text, "topScreen"));
        Assert.Equal("screen playScreen: txt_stage=\"1\" txt_section=\"道具1\"", Drive.Screen(text, "playScreen"));
        // Start writes res/MsgData.bin, which must hold the config's share_msg_top with no literal
        // "<BR>" left in it.
        string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "res", "MsgData.bin"));
        Assert.Contains((string)Drive.Config()["status_android"]["share_msg_top"], saved);
        Assert.DoesNotContain("<BR>", saved);

        // The saved current stage and section are read at start, so 3 and 2 make the restart load
        // Stage3_2 and show "3".
        PlayerPrefs.SetInt("StageCurrentStageTag", 3);
        PlayerPrefs.SetInt("StageCurrentSectionTag", 2);
        PlayerPrefs.Save();
        text = Drive.Restart();
        Assert.Contains("== Stage3_2, view centre\n", text);
        Assert.Equal("screen playScreen: txt_stage=\"3\" txt_section=\"道具2\"", Drive.Screen(text, "playScreen"));
    }

    [Fact]
    public void StartFadesTopAndShowsTheSectionsTool()
    {
        Commands.Start();
        // The start button removes topScreen and shows item2Screen with the current section's
        // tool, icon_1_1 for stage 1 section 1.
        string text = Commands.Run("tap topScreen/bg/btn_start");
        Assert.Null(Drive.Screen(text, "topScreen"));
        Assert.Equal("screen item2Screen: item=icon_1_1", Drive.Screen(text, "item2Screen"));
        text = Commands.Run("tap item2Screen/frame/btn_ok");
        Assert.Null(Drive.Screen(text, "item2Screen"));
        Assert.NotNull(Drive.Screen(text, "playScreen"));
    }

    [Fact]
    public void OpeningScrollsWithBgmUntilSkippedOrSixtySeconds()
    {
        const string silence = "\nsound: MasterVolume 0 dB, nothing playing\n";
        Commands.Start();
        // Opening shows prologueScreen, starts the text scrolling (its y is already past -1800),
        // loops the bgm and stores PrologueShownTag as 1. The prologue covers the opening button,
        // so a second tap is refused.
        string text = Commands.Run("tap btn_opening");
        Assert.NotNull(Drive.Screen(text, "prologueScreen"));
        Assert.True(Drive.Obj("prologueScreen/bg/bg_msg/txt_msg").transform.localPosition.y > -1800f);
        Assert.Contains("\nsound: MasterVolume 0 dB, playing bgm(loop)\n", text);
        Assert.Equal(1, PlayerPrefs.GetInt("PrologueShownTag"));
        Assert.Equal("cannot tap Main/Canvas/topScreen/bg/btns/btn_opening: under prologueScreen\n", Commands.Run("tap btn_opening"));

        // Skip closes the prologue and stops the music.
        text = Commands.Run("tap prologueScreen/bg/btn_skip");
        Assert.Null(Drive.Screen(text, "prologueScreen"));
        Assert.Contains(silence, text);

        Commands.Run("tap btn_opening");
        // Once reopened, the prologue is still shown after 55 seconds and gone after 3 more, with
        // the music stopped again.
        Assert.NotNull(Drive.Screen(Commands.Run("wait 55"), "prologueScreen"));
        text = Commands.Run("wait 3");
        Assert.Null(Drive.Screen(text, "prologueScreen"));
        Assert.Contains(silence, text);
    }

    [Fact]
    public void HowToIsMadeFromItsPrefabAnimatesAndHides()
    {
        Commands.Start();
        // The how-to screen is a prefab instance, hence "(Clone)" in its paths. The cushion's
        // starting position is kept so the test can show that it moved.
        string text = Commands.Run("tap btn_howto");
        Assert.NotNull(Drive.Screen(text, "howtoScreen(Clone)"));
        Transform pen = Drive.Obj("howtoScreen(Clone)/bg/frame/pen").transform;
        Transform cushion = Drive.Obj("howtoScreen(Clone)/bg/frame/cushion").transform;
        Vector3 cushionAt = cushion.position;
        Assert.True(Drive.Obj("howtoScreen(Clone)/bg/finger").activeSelf);

        // After 5 seconds the animation has put the pen at world (-50, -300, 0), moved the cushion
        // and shown the right button's text.
        Commands.Run("wait 5");
        Assert.Equal(new Vector3(-50f, -300f, 0f), pen.position);
        Assert.NotEqual(cushionAt, cushion.position);
        Assert.True(Drive.Obj("howtoScreen(Clone)/bg/frame/btn_right/Text").activeSelf);

        text = Commands.Run("tap howtoScreen(Clone)/bg/btn_ok");
        Assert.Null(Drive.Screen(text, "howtoScreen(Clone)"));
    }

    [Fact]
    public void ShareWritesTheScreenshotAndSharesTopMessage()
    {
        Commands.Start();
        // Share writes image.png under the persistent data path and prints the top message, the
        // link and that path, joined by " | ".
        string text = Commands.Run("tap btn_share");
        JToken status = Drive.Config()["status_android"];
        string image = Application.persistentDataPath + "/image.png";
        Assert.True(File.Exists(image));
        Assert.Contains("[share] " + status["share_msg_top"] + " | " + status["share_link"] + " | " + image + "\n", text);
    }

    [Fact]
    public void InfoOpensTheStudioUrl()
    {
        Commands.Start();
        Assert.Contains("[open url] http://www.studio.example/yxys2019123.html\n", Commands.Run("tap btn_info"));
    }

    [Fact]
    public void SoundSwitchSetsMasterVolumeSavesAndRestores()
    {
        // Sound starts on at 0 dB. Tapping btn_sound_on mutes to -80 dB, stores soundTag 0 and
        // swaps in btn_sound_off. GetInt's default of 1 is the opposite of the expected 0, so a
        // missing key fails the check.
        Assert.Contains("\nsound: MasterVolume 0 dB,", Commands.Start());
        string text = Commands.Run("tap btn_sound_on");
        Assert.Contains("\nsound: MasterVolume -80 dB,", text);
        Assert.Equal(0, PlayerPrefs.GetInt("soundTag", 1));
        Assert.Contains("topScreen/bg/btns/btn_sound_off", text);

        // After a restart the mute is restored from soundTag. Tapping off returns to 0 dB and
        // stores 1, read with the opposite default 0.
        text = Drive.Restart();
        Assert.Contains("\nsound: MasterVolume -80 dB,", text);
        Assert.DoesNotContain("btn_sound_on", text);
        Assert.Contains("\nsound: MasterVolume 0 dB,", Commands.Run("tap btn_sound_off"));
        Assert.Equal(1, PlayerPrefs.GetInt("soundTag", 0));
    }

    [Fact]
    public void HiddenDebugModeOpensStagesAndClearsData()
    {
        Commands.Start();
        Main first = Main.Instance;
        // The first 30 taps on the hidden debug button show nothing, and the 31st shows the debug
        // buttons. Main.Instance is a different object afterwards.
        for (int i = 0; i < 30; i++)
        {
            Assert.DoesNotContain("btn_debug_clear", Commands.Run("tap btn_debug_top"));
        }
        string text = Commands.Run("tap btn_debug_top");
        Assert.Contains("topScreen/debug/btn_debug_clear", text);
        Assert.Contains("topScreen/debug/btn_debug_stage_open", text);
        Assert.NotSame(first, Main.Instance);

        first = Main.Instance;
        // Opening all stages makes even 4-5, the last section, Playable, again with a new Main and
        // the debug buttons still shown.
        text = Commands.Run("tap btn_debug_stage_open");
        Assert.NotSame(first, Main.Instance);
        Assert.Equal(StageManager.Status.Playable, Drive.Status(4, 5));
        Assert.Contains("topScreen/debug/btn_debug_clear", text);

        // Clearing data relocks 4-5 and stores debug_mode_tag 0, which hides the debug buttons.
        text = Commands.Run("tap btn_debug_clear");
        Assert.Equal(StageManager.Status.Lock, Drive.Status(4, 5));
        Assert.Equal(0, PlayerPrefs.GetInt("debug_mode_tag"));
        Assert.DoesNotContain("btn_debug_clear", text);
    }

    // The stage list and, one slide right, the section list: only what the slide brings on screen is seen.
    [Fact]
    public void StageSelectOpensOnlyUnlockedStagesAndSections()
    {
        Commands.Start();
        // The stage button is refused while topScreen covers the play screen.
        Assert.Equal("cannot tap Main/Canvas/playScreen/frame/header/btn_stage: under topScreen\n", Commands.Run("tap btn_stage"));
        Drive.Run("tap topScreen/bg/btn_start", "tap item2Screen/frame/btn_ok");
        // Clearing 1-1 opens 1-2, so the section list later has both an open and a locked entry.
        StageManager.Instance.Clear();
        // The section list sits off screen, so it is neither printed nor tappable, and tapping the
        // locked stage2 leaves the frame at x 0.
        string text = Commands.Run("tap btn_stage");
        Assert.Contains("stage_frame/stage2 (lock)", text);
        Assert.DoesNotContain("item_frame", text);
        Assert.Equal("cannot tap Main/Canvas/stageScreen/bg/frame/item_frame/item1: off screen\n", Commands.Run("tap item_frame/item1"));
        RectTransform frame = Drive.Obj("stageScreen/bg/frame").GetComponent<RectTransform>();
        Commands.Run("tap stage_frame/stage2");
        Assert.Equal(0f, frame.localPosition.x);

        // Tapping stage1 slides the frame to x -700. That brings item_frame on screen and takes
        // stage_frame off, with 1-2 open and 1-3 locked.
        text = Commands.Run("tap stage_frame/stage1");
        Assert.Equal(-700f, frame.localPosition.x);
        Assert.DoesNotContain("stage_frame", text);
        Assert.Contains("item_frame/item2 (item_icon=icon_1_2) ", text);
        Assert.Contains("item_frame/item3 (item_icon=icon_1_3 lock)", text);
        // A locked section keeps Stage1_1 loaded and the stage screen open.
        text = Commands.Run("tap item_frame/item3");
        Assert.Contains("== Stage1_1", text);
        Assert.NotNull(Drive.Screen(text, "stageScreen"));
        // Back slides the frame to x 0 again.
        text = Commands.Run("tap item_frame/header/btn_back");
        Assert.Equal(0f, frame.localPosition.x);
        Assert.Contains("stage_frame/stage1 | ", text);
        Assert.DoesNotContain("item_frame", text);

        Commands.Run("tap stage_frame/stage1");
        // Choosing an open section loads its room, closes the stage screen and shows that
        // section's tool.
        text = Commands.Run("tap item_frame/item2");
        Assert.Contains("== Stage1_2, view centre", text);
        Assert.Null(Drive.Screen(text, "stageScreen"));
        Assert.Equal("screen item2Screen: item=icon_1_2", Drive.Screen(text, "item2Screen"));
    }

    [Fact]
    public void LeftRightPanTheRoom()
    {
        Drive.Play();
        // The room line lists objects in view first and the rest after "off view". At the right
        // edge only btn_left is offered as a side button.
        string text = Commands.Run("tap btn_right");
        Assert.Contains("== Stage1_1, view right\n", text);
        Assert.Contains("\nroom: chairB(hidden) cushion | off view: pen brotherA\n", text);
        Assert.Contains("tap: playScreen/frame/header/btn_hint | playScreen/frame/header/btn_stage | playScreen/frame/header/btn_item | playScreen/frame/btn_left\n", text);
        text = Commands.Run("tap btn_left");
        Assert.Contains("== Stage1_1, view centre\n", text);
        Assert.Contains("\nroom: pen brotherA | off view: chairB(hidden) cushion\n", text);
    }

    [Fact]
    public void ItemButtonShowsTheCurrentTool()
    {
        // Stage 2 section 3 is saved before Play, so the item button shows icon_2_3, the current
        // section's tool.
        PlayerPrefs.SetInt("StageCurrentStageTag", 2);
        PlayerPrefs.SetInt("StageCurrentSectionTag", 3);
        Drive.Play();
        Assert.Equal("screen item2Screen: item=icon_2_3", Drive.Screen(Commands.Run("tap btn_item"), "item2Screen"));
    }

    [Fact]
    public void TappedItemGoesToInventoryUnlessFull()
    {
        Drive.Play();
        Commands.Run("tap btn_right");
        Item chair = Drive.Room<Item>("chairB");
        // The same chairB is taken five times and each take succeeds. With five items the cushion
        // tap does nothing: no itemScreen and no change to the inventory.
        for (int i = 0; i < 5; i++)
        {
            Assert.True(ItemManager.instance.GetItemSilent(chair));
        }
        string text = Commands.Run("tap Stage1_1(Clone)/cushion");
        Assert.Null(Drive.Screen(text, "itemScreen"));
        Assert.Equal("chairB chairB chairB chairB chairB", Drive.Inventory());

        // Once emptied, the cushion tap shows itemScreen, puts the cushion's sprite in slot1 and
        // lists the slot as draggable.
        ItemManager.instance.ClearItems();
        text = Commands.Run("tap Stage1_1(Clone)/cushion");
        Assert.Equal("screen itemScreen: item=cushion", Drive.Screen(text, "itemScreen"));
        Assert.Contains("inventory: cushion\n  drag: ItemManager/slot1\n", text);
        Assert.Equal("cushion", Drive.Obj("ItemManager/slot1").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void DragUsesAnItemOnlyOnItsTargetAndSide()
    {
        Drive.Play();
        // The cushion is picked up in the right view, its screen is closed, and the view returns
        // to centre.
        Drive.Run("tap btn_right", "tap Stage1_1(Clone)/cushion", "tap itemScreen/frame/btn_ok", "tap btn_left");
        Transform slot = Drive.Obj("ItemManager/slot1").transform;
        Vector3 home = slot.position;
        // In the centre view a drop at (0,0) hits nothing. The slot goes back home, the cushion
        // stays in the inventory and chairB stays hidden.
        string text = Commands.Run("drag ItemManager/slot1 0 0");
        Assert.Equal("cushion", Drive.Inventory());
        Assert.Equal(home, slot.position);
        Assert.False(Drive.Room<SpriteRenderer>("chairB").enabled);

        Commands.Run("tap btn_right");
        // In the right view a drop at (3,3) misses in the same way.
        Commands.Run("drag ItemManager/slot1 3 3");
        Assert.Equal("cushion", Drive.Inventory());
        Assert.Equal(home, slot.position);

        // In the right view a drop at (0,0) hits. The cushion leaves the inventory, chairB shows,
        // and the room's cushion is hidden.
        text = Commands.Run("drag ItemManager/slot1 0 0");
        Assert.Contains("\nroom: chairB cushion(hidden) | off view: pen brotherA\n", text);
        Assert.Contains("\ninventory: (empty)\n", text);
        Assert.True(Drive.Room<SpriteRenderer>("chairB").enabled);
    }

    [Fact]
    public void FindingTheToolClearsSavesAndLoadsTheNextSection()
    {
        Drive.Play();
        // Finding the pen shows itemScreen. OK leads to clearScreen with result_1_1, and next
        // leads to clear2Screen with only icon_1_1 shown and four buttons.
        string text = Commands.Run("tap Stage1_1(Clone)/pen");
        Assert.Equal("screen itemScreen: item=pen", Drive.Screen(text, "itemScreen"));
        text = Commands.Run("tap itemScreen/frame/btn_ok");
        Assert.Equal("screen clearScreen: bg=result_1_1", Drive.Screen(text, "clearScreen"));
        text = Commands.Run("tap clearScreen/bg/btn_next");
        Assert.Equal("screen clear2Screen: show=icon_1_1 hide=icon_1_2 hide=icon_1_3 hide=icon_1_4 hide=icon_1_5 txt_stage=\"1\" txt_section=\"道具1\"", Drive.Screen(text, "clear2Screen"));
        Assert.Contains("tap: clear2Screen/bg/btns/btn_home | clear2Screen/bg/btns/btn_share | clear2Screen/bg/btns/btn_retry | clear2Screen/bg/btns/btn_next\n", text);

        // Next marks 1-1 Clear and 1-2 Playable and loads Stage1_2. The restart reopens Stage1_2,
        // so the current section was saved.
        text = Commands.Run("tap clear2Screen/bg/btns/btn_next");
        Assert.Equal(StageManager.Status.Clear, Drive.Status(1, 1));
        Assert.Equal(StageManager.Status.Playable, Drive.Status(1, 2));
        Assert.Contains("== Stage1_2, view centre\n", text);
        Assert.Equal("screen item2Screen: item=icon_1_2", Drive.Screen(text, "item2Screen"));
        Assert.Contains("== Stage1_2, view centre\n", Drive.Restart());
    }

    [Fact]
    public void TrapLosesAfterASecondAndReloadsTheSectionFresh()
    {
        Drive.Play();
        GameObject room = Drive.Obj("Stage1_1(Clone)");
        // The cushion is put in the inventory first so the reset can be seen when the brother's
        // tap loses.
        ItemManager.instance.GetItemSilent(Drive.Room<Item>("cushion"));
        Assert.NotNull(Drive.Screen(Commands.Run("tap Stage1_1(Clone)/brotherA"), "missScreen"));

        // The loss empties the inventory and replaces the room with a new instance in its starting
        // state: brotherA active and brotherB inactive.
        Assert.Equal("", Drive.Inventory());
        GameObject fresh = Drive.Obj("Stage1_1(Clone)");
        Assert.NotSame(room, fresh);
        Assert.True(fresh.transform.Find("brotherA").gameObject.activeSelf);
        Assert.False(fresh.transform.Find("brotherB").gameObject.activeSelf);

        // Next shows an interstitial ad and then miss2Screen with every icon hidden and no next
        // button.
        string text = Commands.Run("tap missScreen/bg/btn_next");
        Assert.Contains("[ad] interstitial ad", text);
        Assert.Null(Drive.Screen(text, "missScreen"));
        Assert.Equal("screen miss2Screen: hide=icon_1_1 hide=icon_1_2 hide=icon_1_3 hide=icon_1_4 hide=icon_1_5 txt_stage=\"1\" txt_section=\"道具1\"", Drive.Screen(text, "miss2Screen"));
        Assert.Contains("tap: miss2Screen/bg/btns/btn_home | miss2Screen/bg/btns/btn_share | miss2Screen/bg/btns/btn_retry\n", text);
    }

    [Fact]
    public void HintAfterRewardedAdShowsTheSectionsHints()
    {
        Drive.Play();
        // The hint button first shows the ad panel. Its OK plays a video ad, fills hintScreen with
        // the config hints for 1-1 joined by newlines, and counts one hint.
        string text = Commands.Run("tap btn_hint");
        Assert.NotNull(Drive.Screen(text, "ad"));
        text = Commands.Run("tap ad/btn_ok");
        Assert.Contains("[ad] video ad", text);
        Assert.Null(Drive.Screen(text, "ad"));
        JToken hints = Drive.Config()["data"].First(d => (int)d["stage_id"] == 1 && (int)d["section_id"] == 1)["hints"];
        Assert.Equal(string.Join("\n", hints.Select(h => (string)h)), Drive.Obj("hintScreen/bg/frame/txt_msg").GetComponent<UnityEngine.UI.Text>().text);
        Assert.NotNull(Drive.Screen(text, "hintScreen"));
        Assert.Equal(1, PlayerPrefs.GetInt("hint_counter_tag"));

        Assert.Null(Drive.Screen(Commands.Run("tap hintScreen/bg/frame/btn_ok"), "hintScreen"));
    }

    [Fact]
    public void PauseSchedulesFlaggedNotificationsAndResumeCancels()
    {
        Commands.Start();
        // One 90-minute message and one with set_quit false are added to the module's private
        // "list" through Scene.Get.
        PushNotificationModule push = (PushNotificationModule)UnityEngine.Object.FindObjectOfType(typeof(PushNotificationModule));
        NotificationData later = new NotificationData();
        later.minutes = 90;
        later.msg = "later";
        NotificationData off = new NotificationData();
        off.set_quit = false;
        ((List<NotificationData>)Scene.Get(push, "list")).AddRange(new[] { later, off });

        // Pause schedules the built-in message one day ahead ("1.00:00:00") and "later" at 90
        // minutes ("01:30:00"). The set_quit false entry is left out.
        string text = Commands.Run("pause");
        Assert.Equal(new[] { "まだ途中だよ/1.00:00:00", "later/01:30:00" }, NotificationManager.Pending.Select(p => p.Message + "/" + p.Delay));
        Assert.Contains("[notification] in 1.00:00:00: Game: まだ途中だよ\n", text);
        // Resume cancels every pending notification.
        Commands.Run("resume");
        Assert.Empty(NotificationManager.Pending);

        // Notifications scheduled by a pause are gone again after a restart.
        Commands.Run("pause");
        Drive.Restart();
        Assert.Empty(NotificationManager.Pending);
    }
}
