using System.Linq;
using UnityEngine;
using Xunit;

// The rules jobs 9-15 rest on: progress and unlocking, the stage select's locks, the inventory's
// limits and gates, and the play screen's side buttons.
public class ProgressTests : EngineTest
{
    static StageManager Stages
    {
        get { return StageManager.Instance; }
    }

    static bool Shown(string button)
    {
        return Drive.Obj("Main/Canvas/playScreen/frame/" + button).activeSelf;
    }

    static Item NewItem(string name)
    {
        Item item = new GameObject(name).AddComponent<Item>();
        item.sprite = Scene.Blank(name);
        return item;
    }

    /// <summary>How many of the given number of new items the inventory takes.</summary>
    static int Takes(int count)
    {
        ItemManager.instance.ClearItems();
        return Enumerable.Range(0, count).Count(i => ItemManager.instance.GetItemSilent(NewItem("thing" + i)));
    }

    [Theory]
    [InlineData(1, 1, 1, 2)]
    [InlineData(2, 5, 3, 1)]
    public void ClearUnlocksOnlyTheNextSection(int stage, int section, int nextStage, int nextSection)
    {
        Commands.Start();
        Stages.Load(stage, section);
        Assert.False(Stages.IsCleared());
        Stages.Clear();

        Drive.Restart();
        Assert.Equal(StageManager.Status.Clear, Drive.Status(stage, section));
        Assert.Equal(StageManager.Status.Playable, Drive.Status(nextStage, nextSection));
        Assert.Equal(StageManager.Status.Lock, Drive.Status(nextStage, nextSection + 1));
        Assert.True(Stages.IsOpen(nextStage));
        Assert.False(Stages.IsOpen(nextStage + 1));
    }

    [Fact]
    public void AfterStage4Section5TheGameGoesBackToStage1()
    {
        PlayerPrefs.SetInt("StageCurrentStageTag", 4);
        PlayerPrefs.SetInt("StageCurrentSectionTag", 5);
        Drive.Play();
        Stages.Clear();
        Assert.Equal(StageManager.Status.Clear, Drive.Status(4, 5));
        Assert.Equal(StageManager.Status.Lock, Drive.Status(4, 4));

        Main.Instance.ClearScreenShow();
        Assert.Equal("screen clearScreen: bg=result_4_5", Drive.Screen(Commands.Run("look"), "clearScreen"));
        string text = Commands.Run("tap clearScreen/bg/btn_next");
        Assert.Contains("show=icon_4_5 txt_stage=\"4\" txt_section=\"道具5\"", Drive.Screen(text, "clear2Screen"));
        text = Commands.Run("tap clear2Screen/bg/btns/btn_next");
        Assert.Contains("== Stage1_1, view centre\n", text);
        Assert.Equal("screen playScreen: txt_stage=\"1\" txt_section=\"道具1\"", Drive.Screen(text, "playScreen"));
        Assert.Equal(1, PlayerPrefs.GetInt("StageCurrentStageTag"));
        Assert.Equal(1, PlayerPrefs.GetInt("StageCurrentSectionTag"));
    }

    [Fact]
    public void ReplayedClearedSectionClearsOnlyWhenItsToolIsFoundAgain()
    {
        Drive.Play();
        Stages.Clear();
        Assert.True(Stages.IsCleared());
        Stages.Load(1, 2);
        Stages.Clear();
        Stages.Load(1, 1);
        Assert.False(Stages.IsCleared());
        Assert.Equal(StageManager.Status.Clear, Drive.Status(1, 1));

        string text = Drive.Run("tap btn_right", "tap Stage1_1(Clone)/cushion", "tap itemScreen/frame/btn_ok");
        Assert.Null(Drive.Screen(text, "clearScreen"));
        text = Drive.Run("tap btn_left", "tap Stage1_1(Clone)/pen", "tap itemScreen/frame/btn_ok");
        Assert.Equal("screen clearScreen: bg=result_1_1", Drive.Screen(text, "clearScreen"));
        Assert.Equal(StageManager.Status.Clear, Drive.Status(1, 2));
    }

    [Fact]
    public void DebugAllOpenOpensEverySectionKeepsClearedAndSaves()
    {
        Commands.Start();
        Stages.Clear();
        Stages.DebugAllOpen();

        Drive.Restart();
        for (int stage = 1; stage <= 4; stage++)
        {
            Assert.True(Stages.IsOpen(stage));
            for (int section = 1; section <= 5; section++)
            {
                Assert.Equal(stage == 1 && section == 1 ? StageManager.Status.Clear : StageManager.Status.Playable, Drive.Status(stage, section));
            }
        }
    }

    [Fact]
    public void StageSelectTakesItsLocksFromProgressEachTimeItOpens()
    {
        Drive.Play();
        Assert.Contains("stage_frame/stage2 (lock)", Commands.Run("tap btn_stage"));
        Commands.Run("tap stageScreen/bg/btn_back");

        Stages.Load(1, 5);
        Stages.Clear();
        string text = Commands.Run("tap btn_stage");
        Assert.Contains("stage_frame/stage2 | ", text);
        Assert.Contains("stage_frame/stage3 (lock)", text);

        Drive.Run("tap stage_frame/stage1", "tap item_frame/header/btn_back");
        text = Commands.Run("tap stage_frame/stage2");
        Assert.Contains("item_frame/item1 (item_icon=icon_2_1) | ", text);
        Assert.Contains("item_frame/item2 (item_icon=icon_2_2 lock)", text);
        Assert.Contains("== Stage1_5", Commands.Run("tap item_frame/item2"));
        text = Commands.Run("tap item_frame/item1");
        Assert.Contains("== Stage2_1, view centre\n", text);
        Assert.Equal("screen playScreen: txt_stage=\"2\" txt_section=\"道具1\"", Drive.Screen(text, "playScreen"));
    }

    [Fact]
    public void InventoryTakesFiveItemsAndFourInSection2_2()
    {
        Commands.Start();
        Assert.Equal(5, Takes(6));
        ItemManager.instance.ClearItems();
        Stages.Load(2, 2);
        Assert.Equal(4, Takes(6));
        ItemManager.instance.ClearItems();
        Stages.Load(2, 3);
        Assert.Equal(5, Takes(6));
    }

    [Fact]
    public void RoomTapsAreIgnoredWhileAScreenIsShownOrASlotIsDragged()
    {
        Commands.Start();
        Assert.True(Main.Instance.IsMenuShown());
        Commands.Run("tap Stage1_1(Clone)/pen");
        Assert.Equal(StageManager.Status.Playable, Drive.Status(1, 1));

        Drive.Run("tap topScreen/bg/btn_start", "tap item2Screen/frame/btn_ok");
        ItemManager.instance.SetDragging(true);
        Commands.Run("tap Stage1_1(Clone)/pen");
        Assert.Equal(StageManager.Status.Playable, Drive.Status(1, 1));
        Assert.Equal("", Drive.Inventory());

        ItemManager.instance.SetDragging(false);
        Assert.NotNull(Drive.Screen(Commands.Run("tap Stage1_1(Clone)/pen"), "itemScreen"));
        Assert.Equal(StageManager.Status.Clear, Drive.Status(1, 1));
    }

    [Fact]
    public void SideButtonsFollowTheSectionsFlagsAndTheViewSide()
    {
        Drive.Play();
        Assert.False(Shown("btn_left"));
        Assert.True(Shown("btn_right"));

        Commands.Run("tap btn_right");
        Assert.Equal(1, Stages.GetStagePosition());
        Assert.True(Shown("btn_left"));
        Assert.False(Shown("btn_right"));
        Stages.MoveRight();
        Assert.Equal(1, Stages.GetStagePosition());

        Stages.MoveLeft();
        Stages.MoveLeft();
        Commands.Run("look");
        Assert.Equal(0, Stages.GetStagePosition());
        Assert.Equal(0f, Drive.Obj("Stage1_1(Clone)").transform.localPosition.x);
        Assert.False(Shown("btn_left"));

        Commands.Run("tap btn_right");
        Stages.Load(2, 2);
        Assert.Equal(0, Stages.GetStagePosition());
        Assert.True(Shown("btn_left"));
        Assert.False(Shown("btn_right"));

        Stages.Load(1, 5);
        Assert.True(Shown("btn_left"));
        Assert.True(Shown("btn_right"));
    }
}
