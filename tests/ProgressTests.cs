/*
 * Checks saved progress and its side effects, mostly by calling StageManager directly and using
 * the host commands only to reach or read screens. Clearing a section unlocks only the next one,
 * the last section of all leads back to 1-1, and replaying a cleared section needs its tool found
 * again. The stage select rereads locks each time it opens, inventory capacity depends on the
 * section, and room taps are blocked under screens or while dragging. The side buttons follow both
 * the section and the view side. The local helpers read a play-screen button's own active flag and
 * count how many new items the emptied inventory accepts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Progress and unlocking, the stage select's locks, the inventory's
// limits and gates, and the play screen's side buttons.
public class ProgressTests : EngineTest
{
    static StageManager Stages
    {
        get { return StageManager.Instance; }
    }

    static bool Shown(string button)
    {
        // Only the button's own activeSelf is read, not whether its parents are active.
        return Drive.Obj("Main/Canvas/playScreen/frame/" + button).activeSelf;
    }

    static Item NewItem(string name)
    {
        // A bare item outside any room, given a blank sprite named after it, since inventory slots
        // display the item's sprite.
        Item item = new GameObject(name).AddComponent<Item>();
        item.sprite = Scene.Blank(name);
        return item;
    }

    /// <summary>How many of the given number of new items the inventory takes.</summary>
    static int Takes(int count)
    {
        // The inventory is emptied first so the count starts at zero. Count tries each item once
        // and counts the accepted ones; 6 offered with room for 4 gives 4.
        ItemManager.instance.ClearItems();
        return Enumerable.Range(0, count).Count(i => ItemManager.instance.GetItemSilent(NewItem("thing" + i)));
    }

    // After a stage's last section the next stage opens at its first.
    [Fact]
    public void ClearingSection5UnlocksOnlyTheNextStagesFirst()
    {
        Commands.Start();
        // Section 5 is the stage's last, so clearing it opens 3-1 but not 3-2.
        Stages.Load(2, 5);
        Assert.False(Stages.IsCleared());
        Stages.Clear();

        // The restart shows that clearing was saved and that stage 4 stays closed.
        Drive.Restart();
        Assert.Equal(StageManager.Status.Clear, Drive.Status(2, 5));
        Assert.Equal(StageManager.Status.Playable, Drive.Status(3, 1));
        Assert.Equal(StageManager.Status.Lock, Drive.Status(3, 2));
        Assert.True(Stages.IsOpen(3));
        Assert.False(Stages.IsOpen(4));
    }

    [Fact]
    public void AfterStage4Section5TheGameGoesBackToStage1()
    {
        PlayerPrefs.SetInt("StageCurrentStageTag", 4);
        PlayerPrefs.SetInt("StageCurrentSectionTag", 5);
        Drive.Play();
        // Clearing 4-5 leaves the never-reached 4-4 locked.
        Stages.Clear();
        Assert.Equal(StageManager.Status.Clear, Drive.Status(4, 5));
        Assert.Equal(StageManager.Status.Lock, Drive.Status(4, 4));

        Main.Instance.ClearScreenShow();
        Assert.Equal("screen clearScreen: bg=result_4_5", Drive.Screen(Commands.Run("look"), "clearScreen"));
        string text = Commands.Run("tap clearScreen/bg/btn_next");
        Assert.Contains("show=icon_4_5 txt_stage=\"4\" txt_section=\"道具5\"", Drive.Screen(text, "clear2Screen"));
        // After the last section, next loads 1-1 and saves it as the current section.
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
        // Status stays Clear, but IsCleared is false for the new play of 1-1.
        Stages.Load(1, 1);
        Assert.False(Stages.IsCleared());
        Assert.Equal(StageManager.Status.Clear, Drive.Status(1, 1));

        // Finding the cushion does not clear the section; only the pen brings up clearScreen, and
        // 1-2 keeps its Clear status.
        string text = Drive.Run("tap btn_right", "tap Stage1_1(Clone)/cushion", "tap itemScreen/frame/btn_ok");
        Assert.Null(Drive.Screen(text, "clearScreen"));
        text = Drive.Run("tap btn_left", "tap Stage1_1(Clone)/pen", "tap itemScreen/frame/btn_ok");
        Assert.Equal("screen clearScreen: bg=result_1_1", Drive.Screen(text, "clearScreen"));
        Assert.Equal(StageManager.Status.Clear, Drive.Status(1, 2));
    }

    [Fact]
    public void DebugAllOpenKeepsClearedSectionsCleared()
    {
        Commands.Start();
        Stages.Clear();
        // Opening everything keeps 1-1 Clear rather than resetting it to Playable.
        Stages.DebugAllOpen();
        Assert.Equal(StageManager.Status.Clear, Drive.Status(1, 1));
        Assert.Equal(StageManager.Status.Playable, Drive.Status(2, 3));
    }

    [Fact]
    public void StageSelectTakesItsLocksFromProgressEachTimeItOpens()
    {
        Drive.Play();
        Assert.Contains("stage_frame/stage2 (lock)", Commands.Run("tap btn_stage"));
        Commands.Run("tap stageScreen/bg/btn_back");

        // Clearing 1-5 opens stage 2, and the stage select shows this the next time it opens.
        Stages.Load(1, 5);
        Stages.Clear();
        string text = Commands.Run("tap btn_stage");
        Assert.Contains("stage_frame/stage2 | ", text);
        Assert.Contains("stage_frame/stage3 (lock)", text);
    }

    [Fact]
    public void InventoryTakesFourItemsInSection2_2()
    {
        Commands.Start();
        Stages.Load(2, 2);
        // Section 2-2 accepts 4 of 6 items.
        Assert.Equal(4, Takes(6));
    }

    // The hint's ad panel is in front of the room: the brother's tap would lose the game.
    [Fact]
    public void RoomTapsAreIgnoredWhileAScreenIsShownOrASlotIsDragged()
    {
        Drive.Play();
        // While the hint's ad panel is shown, the brother's tap brings no missScreen.
        Commands.Run("tap btn_hint");
        Assert.Null(Drive.Screen(Commands.Run("tap Stage1_1(Clone)/brotherA"), "missScreen"));
        Commands.Run("tap ad/btn_close");

        // While dragging, the pen tap neither clears the section nor adds to the inventory.
        // Afterwards the same tap shows itemScreen and marks 1-1 Clear.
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

        // The view goes right to position 1, and MoveRight at that edge keeps it at 1.
        Commands.Run("tap btn_right");
        Assert.Equal(1, Stages.GetStagePosition());
        Assert.True(Shown("btn_left"));
        Assert.False(Shown("btn_right"));
        Stages.MoveRight();
        Assert.Equal(1, Stages.GetStagePosition());

        // Two MoveLeft calls stop at 0 rather than going to -1, and the room is back at x 0.
        Stages.MoveLeft();
        Stages.MoveLeft();
        Commands.Run("look");
        Assert.Equal(0, Stages.GetStagePosition());
        Assert.Equal(0f, Drive.Obj("Stage1_1(Clone)").transform.localPosition.x);
        Assert.False(Shown("btn_left"));

        Commands.Run("tap btn_right");
        // Loading a section resets the view to 0, and in 2-2 that shows only btn_left.
        Stages.Load(2, 2);
        Assert.Equal(0, Stages.GetStagePosition());
        Assert.True(Shown("btn_left"));
        Assert.False(Shown("btn_right"));

        // In section 1-5 both side buttons are shown.
        Stages.Load(1, 5);
        Assert.True(Shown("btn_left"));
        Assert.True(Shown("btn_right"));
    }
}
