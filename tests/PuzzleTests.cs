/*
 * Builds small puzzles into the running game scene and plays them the way a player would, then
 * checks what changed. SceneTest's Start taps past the opening screens and returns the loaded
 * section. Holder makes an inactive parent, and Put, Piece and Hidden fill it with room objects
 * and items. With wires their serialized fields by name, and activating the holder wakes them all
 * together. Tap, Take, Use and Drag send input through EngineDriver and Commands, and Run advances
 * time so animations finish. Results are read back from the Main, StageManager and ItemManager
 * singletons through Inventory, Shown, On and Drawn.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Builds a puzzle's few objects into the game scene and plays them as a player would.
public abstract class SceneTest : EngineTest
{
    /// <summary>
    /// Advances game time by the given seconds so timed behaviours progress; each test picks a
    /// duration past the animation step it then asserts on.
    /// </summary>
    public static void Run(float seconds)
    {
        EngineDriver.Run(seconds);
    }

    /// <summary>
    /// Advances a single frame so that what an input or button handler changed is applied before a
    /// test reads it.
    /// </summary>
    public static void Frame()
    {
        EngineDriver.Frame();
    }

    // The game scene with its start screens tapped away: section 1_1 loaded, nothing shown over it.
    public static Transform Start()
    {
        Commands.Start();
        Commands.Run("tap topScreen/bg/btn_start");
        Commands.Run("tap item2Screen/frame/btn_ok");
        // Guards the later taps: if a menu were still up, taps meant for puzzle objects would not
        // reach them.
        Assert.False(Main.Instance.IsMenuShown());
        return Section();
    }

    public static Transform Section()
    {
        // Finds the section by its clone name. A destroyed Unity object compares equal to null, so
        // a caller holding the old Transform can tell that a game over reloaded the section while
        // this returns the fresh clone.
        return StageManager.Instance.transform.Find("Stage1_1(Clone)");
    }

    // An inactive holder: what is built in it wakes when it is activated, as a loaded prefab.
    public static Transform Holder(Transform parent)
    {
        GameObject go = new GameObject("puzzle");
        // Deactivated before anything is added, so the components put in it do not wake until the
        // test activates the holder, by which time all their children and fields are in place.
        go.SetActive(false);
        // A null parent makes the holder a scene root, which the section reload does not destroy;
        // under the section, the objects move when the room pans.
        go.transform.SetParent(parent, false);
        return go.transform;
    }

    // A room object with the component T, its fields set from name, value pairs.
    public static T Put<T>(Component parent, string name, float x, float y, bool tappable = true, params object[] pairs) where T : Component
    {
        // Scene.Thing makes the child at (x, y), AddComponent attaches T, and With then writes the
        // fields, so all wiring is done while the holder is still inactive.
        return With(Scene.Thing(parent.gameObject, name, x, y, tappable).AddComponent<T>(), pairs);
    }

    // Hidden room objects (animation frames, states); returns the last one.
    public static GameObject Hidden(Component parent, params string[] names)
    {
        // Stays null when no names are given; otherwise each call overwrites it, so the caller
        // gets the last name's object (the tests use this to fetch one state such as crowdB or
        // CalloutB).
        GameObject go = null;
        foreach (string name in names)
        {
            go = Scene.Thing(parent.gameObject, name, 0f, 0f, false);
            go.SetActive(false);
        }
        return go;
    }

    public static T Piece<T>(Component parent, string name, int id, float x = 0f, float y = 0f, bool tappable = true) where T : Item
    {
        T item = Scene.Thing(parent.gameObject, name, x, y, tappable).AddComponent<T>();
        // The item gets its id and a blank sprite named after the object, which is why the item
        // screen's sprite name can be compared with the object's name.
        item.Set(id, Scene.Blank(name));
        return item;
    }

    // Sets serialized fields from name, value pairs.
    public static T With<T>(T target, params object[] pairs) where T : Component
    {
        // Walks the array in steps of two, name then value, so it needs an even count: an odd one
        // reads one past the end on the last name, and a name that is not a string fails the cast.
        for (int i = 0; i < pairs.Length; i += 2)
        {
            Scene.Set(target, (string)pairs[i], pairs[i + 1]);
        }
        return target;
    }

    // A drop target rect of 2 x 2 around (x, y).
    public static Rect Around(float x, float y)
    {
        // Example: Around(0, 2) spans x from -1 to 1 and y from 1 to 3, so a Use or Drag to (0, 2)
        // lands in its middle.
        return new Rect(x - 1f, y - 1f, 2f, 2f);
    }

    public static void Tap(Component c)
    {
        // The mouse is moved onto the object first, so code that reads the pointer position during
        // the press sees it over the tapped object.
        EngineDriver.MousePosition = c.transform.position;
        // The test fails here if MouseDown reports false for this object.
        Assert.True(EngineDriver.MouseDown(c.gameObject));
        EngineDriver.MouseUp(c.gameObject);
        Frame();
    }

    // OK on the item screen that a pick-up shows.
    public static void Ok()
    {
        // The button's listeners are invoked directly, so this does not depend on where the button
        // sits on screen; Transform.Find also reaches inactive children, so the path is found even
        // while the screen is hidden.
        Main.Instance.transform.Find("Canvas/itemScreen/frame/btn_ok").GetComponent<Button>().onClick.Invoke();
        Frame();
    }

    // Puts the items in the inventory silently, as a section hands its first items.
    public static void Hand(params Item[] items)
    {
        foreach (Item item in items)
        {
            // The silent pick-up shows no item screen, so no Ok is needed afterwards.
            ItemManager.instance.GetItemSilent(item);
        }
    }

    // Taps each and closes the item screen it brings.
    public static void Take(params Component[] items)
    {
        foreach (Component item in items)
        {
            // Each pick-up is followed by Ok; items that go in without the item screen, such as
            // the towel, are tapped with Tap instead.
            Tap(item);
            Ok();
        }
    }

    // The host's drag to (x, y), then time to go back.
    public static void Drag(Component c, float x, float y)
    {
        Assert.True(Commands.Drag(c.gameObject, x, y));
        // The assertions that follow run right after this wait; the dragged-characters test checks
        // a character is back at its standing point.
        Run(0.15f);
    }

    // Drags the item's inventory slot to (x, y).
    public static void Use(Item item, float x, float y)
    {
        // IndexOf gives -1 for an item not held, which the assertion reports by name; slots are
        // named from 1, so index 0 is slot1 and index 1 is slot2.
        int i = Array.IndexOf(Inventory, item);
        Assert.True(i >= 0, item.name + " is not in the inventory");
        Drag(ItemManager.instance.transform.Find("slot" + (i + 1)), x, y);
    }

    public static Item[] Inventory
    {
        // Tests compare this array with Assert.Equal, which checks element by element in order, so
        // the order of the inventory matters as well as its contents.
        get { return ItemManager.instance.GetItemArray(); }
    }

    public static bool Shown(string screen)
    {
        // Reads the screen's own active flag under Canvas, not whether it is visible through its
        // parents.
        return Main.Instance.transform.Find("Canvas/" + screen).gameObject.activeSelf;
    }

    public static bool On(Component c, string child)
    {
        // The child path may contain a slash, as in "clockB/dove_clock"; activeSelf is the child's
        // own flag, so it counts as on even while a parent is hidden, and a missing child throws.
        return c.transform.Find(child).gameObject.activeSelf;
    }

    public static bool Drawn(Component c)
    {
        // Drawn is separate from active: a piece can stay active with its renderer turned off,
        // which is how several tests see a state replace the base sprite.
        return c.GetComponent<SpriteRenderer>().enabled;
    }
}

/// <summary>
/// Each test builds only the objects its puzzle needs, wires them by field name, activates the
/// holder, and then plays the steps in order, checking states, screens and inventory between them.
/// </summary>
public class PuzzleTests : SceneTest
{
    // HideAndGetItem fades the item out; Cane reveals the lamp; TowelRight goes in without the item screen.
    [Fact]
    public void TappingAnItemPicksItUpAsItsKindDoes()
    {
        // The holder sits under the section, so the items belong to the room that Start loaded.
        Transform puzzle = Holder(Start());
        Sphone phone = Piece<Sphone>(puzzle, "sphone", 10, -2f, 1f);
        Cane cane = Piece<Cane>(puzzle, "cane", 20, 1f, -1f);
        Hidden(cane, "lampB");
        TowelRight towel = Piece<TowelRight>(puzzle, "towel", 21, -1f, -1f);
        puzzle.gameObject.SetActive(true);

        Tap(phone);
        // The sprite is blank and named after the object by Piece, so its name identifies which
        // item the screen shows.
        Assert.Equal("sphone", Main.Instance.transform.Find("Canvas/itemScreen/frame/item").GetComponent<Image>().sprite.name);
        Run(0.6f);
        // After 0.6 seconds the phone has faded out and been deactivated.
        Assert.False(phone.gameObject.activeSelf);
        Ok();

        Tap(cane);
        // The cane's own renderer is off while its lampB child is shown, so the lamp stands in for
        // it.
        Assert.False(Drawn(cane));
        Assert.True(On(cane, "lampB"));
        Ok();
        Tap(towel);
        Assert.False(Shown("itemScreen"));
        // Order follows the pick-ups: phone, cane, then the towel that skipped the item screen.
        Assert.Equal(new Item[] { phone, cane, towel }, Inventory);
    }

    // A trap plays, calls GameOver and recovers (on its own root, so the reload leaves it).
    [Fact]
    public void ATrapPlaysThenTheGameIsOverAndTheTrapRecovers()
    {
        Transform section = Start();
        // A root holder outlives the reload, so the clock can still be checked after the game
        // over.
        Transform puzzle = Holder(null);
        ClockA clock = Put<ClockA>(puzzle, "clockA", 0f, 2f);
        Hidden(clock, "clockB", "punch", "watch");
        puzzle.gameObject.SetActive(true);

        Tap(clock);
        Run(0.5f);
        Assert.True(On(clock, "punch"));
        Assert.False(Shown("missScreen"));
        // 0.5 plus 1.6 seconds: the punch was showing at 0.5 and the miss screen appears by 2.1.
        Run(1.6f);
        Assert.True(Shown("missScreen"));
        // The old section now reads as null because it was destroyed, while Section finds the
        // newly loaded clone.
        Assert.True(section == null && Section() != null);

        Run(0.5f);
        // Another 0.5 seconds after the game over, the clock has put the punch away again.
        Assert.False(On(clock, "punch"));
    }

    // FanA pans the room left as the window swaps and the brother walks in; VaseA pans it
    // right, tips over and ends the game.
    [Fact]
    public void FanAndVasePanTheRoom()
    {
        // The section is kept to read its local offset as the room pans.
        Transform section = Start();
        Transform puzzle = Holder(section);
        // The walker starts hidden and carries its own component, which the brother reaches
        // through its brotherC field.
        BrotherC3_1 walker = Hidden(puzzle, "brotherC").AddComponent<BrotherC3_1>();
        Hidden(walker, "brotherD");
        BrotherA3_1 brother = Put<BrotherA3_1>(puzzle, "brotherA", -7f, 0f, false, "brotherC", walker);
        // windowB is built visible at x -6 and windowC hidden, so the fan's swap of the two can be
        // seen.
        FanA fan = Put<FanA>(puzzle, "fanA", -1f, 0f, true, "fanB", Hidden(puzzle, "fanB"),
            "windowB", Scene.Thing(puzzle.gameObject, "windowB", -6f, 2f, false), "windowC", Hidden(puzzle, "windowC"), "brotherA", brother);
        VaseA vase = Put<VaseA>(puzzle, "vaseA", 1f, 0f, true, "codeA", Scene.Thing(puzzle.gameObject, "codeA", 6.6f, 0f, false),
            "codeC", Hidden(puzzle, "codeC"));
        Hidden(vase, "vaseB");
        puzzle.gameObject.SetActive(true);

        Tap(fan);
        Assert.True(On(puzzle, "fanB"));
        Assert.True(On(puzzle, "windowC"));
        // The stage position is already -1 right after the tap, before the pan has played.
        Assert.Equal(-1, StageManager.Instance.GetStagePosition());
        Run(0.7f);
        // After 0.7 seconds the section's local x has reached StageBase.sideMove to three decimal
        // places.
        Assert.Equal(StageBase.sideMove, section.localPosition.x, 3);
        Assert.True(walker.gameObject.activeSelf);

        Tap(vase);
        Assert.True(On(vase, "vaseB"));
        Run(0.4f);
        // Within 0.4 seconds of the vase tap the stage position is back at 0.
        Assert.Equal(0, StageManager.Instance.GetStagePosition());
        Run(0.3f);
        Assert.True(On(puzzle, "codeC"));
        Run(1.3f);
        Assert.True(Shown("missScreen"));
        // The reload destroyed the section, and the fresh one starts with no pan offset.
        Assert.True(section == null);
        Assert.Equal(0f, Section().localPosition.x);
    }

    // Three weights make the barbell; the table takes its legs one by one (B_2, B_3, B),
    // a leg found before the table waiting for it.
    [Fact]
    public void PartsPickedUpCombineInTheInventory()
    {
        Transform puzzle = Holder(Start());
        // The barbell is built untappable; it reaches the inventory only by combining the three
        // parts, which all point at it.
        BarBell barBell = Piece<BarBell>(puzzle, "barBell", 56, 0f, 0f, false);
        Item[] parts =
        {
            With(Piece<Shaft>(puzzle, "shaft", 50, -2f, 2f), "barBell", barBell),
            With(Piece<Weight>(puzzle, "weightA", 51, 0f, 2f), "barBell", barBell),
            With(Piece<Weight>(puzzle, "weightB", 55, 2f, 2f), "barBell", barBell),
        };
        Item[] tables = new Item[4];
        string[] names = { "chabudaiA", "chabudaiB_2", "chabudaiB_3", "chabudaiB" };
        for (int i = 0; i < 4; i++)
        {
            // The four table stages get ids 70 to 73 and are untappable, so they can enter the
            // inventory only through the table.
            tables[i] = Piece<Item>(puzzle, names[i], 70 + i, 0f, 0f, false);
        }
        Item[] legs =
        {
            Piece<ChabudaiFootA>(puzzle, "footA", 59, -2f, -1f),
            Piece<ChabudaiFootB_easelUnder>(puzzle, "footB", 60, 0f, -1f),
            Piece<ChabudaiFootC>(puzzle, "footC", 61, 2f, -1f),
        };
        ChabutaiA table = Put<ChabutaiA>(puzzle, "chabutaiA", 0f, 0f, true, "itemChabudaiA", tables[0],
            "itemChabudaiB_2", tables[1], "itemChabudaiB_3", tables[2], "itemChabudaiB", tables[3]);
        // The table's state is static: start from what a fresh process has.
        typeof(ChabutaiA).GetField("opened", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // The static instance is cleared for the same reason, so the table registers itself afresh
        // when the holder wakes.
        ChabutaiA.instance = null;
        puzzle.gameObject.SetActive(true);

        Take(parts);
        // Once the three parts are taken they have combined, leaving only the barbell.
        Assert.Equal(new Item[] { barBell }, Inventory);
        Take(legs[0]);
        Assert.Equal(new Item[] { barBell, legs[0] }, Inventory);
        Take(table);
        Assert.False(table.gameObject.activeSelf);
        // The table was taken while leg A was held, so the leg is used up and the stage B_2 is
        // handed instead of the first stage.
        Assert.Equal(new Item[] { barBell, tables[1] }, Inventory);
        Take(legs[1]);
        Assert.Equal(new Item[] { barBell, tables[2] }, Inventory);
        Take(legs[2]);
        // The last combine is checked only after a short wait.
        Run(0.2f);
        Assert.Equal(new Item[] { barBell, tables[3] }, Inventory);
    }

    // The screw holds only after the dove; with both the clock opens and shows the watch.
    [Fact]
    public void DoveThenScrewOnTheClockRevealTheWatch()
    {
        Transform puzzle = Holder(Start());
        ClockA clock = Put<ClockA>(puzzle, "clockA", 0f, 2f);
        Hidden(clock, "clockB", "punch", "watch");
        Hidden(clock.transform.Find("clockB"), "dove_clock");
        // The dove and the screw both aim at the clock, but through different field names:
        // targetRect and targetItem for the dove, targetRect2 and targetItem2 for the screw.
        DoveLeft dove = With(Piece<DoveLeft>(puzzle, "doveLeft", 30, -2f, 0f), "clockA", clock,
            "targetRect", Around(0f, 2f), "targetItem", clock);
        Screw screw = With(Piece<Screw>(puzzle, "screw", 31, 2f, 0f), "clockA", clock,
            "targetRect2", Around(0f, 2f), "targetItem2", clock);
        puzzle.gameObject.SetActive(true);
        Take(dove, screw);

        Use(screw, 0f, 2f);
        Run(0.2f);
        // The screw dropped before the dove changes nothing: both stay in the inventory.
        Assert.Equal(new Item[] { dove, screw }, Inventory);
        Use(dove, 0f, 2f);
        Assert.Equal(new Item[] { screw }, Inventory);
        // The dove is used up, but the clock has not opened yet.
        Assert.False(On(clock, "clockB"));
        Use(screw, 0f, 2f);
        Run(0.2f);
        Assert.Empty(Inventory);
        // With the dove already placed, the screw is used up and the clock shows its open state.
        Assert.True(On(clock, "clockB"));

        Tap(clock);
        Assert.True(On(clock, "clockB/dove_clock"));
        Assert.True(On(clock, "watch"));
    }

    // The bathtub opens once both the pajamas and the towel are in place.
    [Fact]
    public void BathtubOpensWithPajamasAndTowelIn()
    {
        Transform puzzle = Holder(Start());
        GameObject pajamasCenter = Hidden(puzzle, "pajamas_center");
        GameObject towelCenter = Hidden(puzzle, "towel_center");
        BathtubA tub = Put<BathtubA>(puzzle, "bathtubA", 0f, 1f, true, "BathtubB", Hidden(puzzle, "bathtubB"),
            "BathtubC", Hidden(puzzle, "bathtubC"), "BathtubD", Hidden(puzzle, "bathtubD"), "pajamas_center", pajamasCenter,
            "towel_center", towelCenter, "brother", Hidden(puzzle, "brother"), "ccase", Hidden(puzzle, "ccase"));
        // One pair array serves both cloth pieces, so both point at the same tub, centers and
        // target rect.
        object[] cloth = { "bathtubA", tub, "pajamas_center", pajamasCenter, "towel_center", towelCenter,
            "targetRect", Around(0f, 1f), "targetItem", tub };
        PajamasRight pajamas = With(Piece<PajamasRight>(puzzle, "pajamas", 22, 2f, -1f), cloth);
        TowelRight towel = With(Piece<TowelRight>(puzzle, "towel", 23, -2f, -1f), cloth);
        puzzle.gameObject.SetActive(true);
        Take(pajamas);
        // The towel goes in without the item screen, so it is tapped rather than taken.
        Tap(towel);

        Use(pajamas, 0f, 1f);
        Assert.True(pajamasCenter.activeSelf);
        Run(1f);
        // The pajamas alone show at the center, but a second later the tub has not moved on.
        Assert.False(On(puzzle, "bathtubC"));

        Use(towel, 0f, 1f);
        Assert.True(towelCenter.activeSelf);
        Run(0.35f);
        Assert.True(On(puzzle, "bathtubC"));
        // 0.35 seconds after the towel, the tub's C state shows in place of its own sprite.
        Assert.False(Drawn(tub));
        Run(0.35f);
        Assert.False(On(puzzle, "bathtubC"));
        // After another 0.35 seconds the C state and both centers are hidden, and the B state, the
        // brother and the case are shown.
        Assert.False(pajamasCenter.activeSelf || towelCenter.activeSelf);
        Assert.True(On(puzzle, "bathtubB") && On(puzzle, "brother") && On(puzzle, "ccase"));
        Assert.Empty(Inventory);
    }

    // Each piece the brother wears shows; with hat, cape and cane the shoes can be taken.
    [Fact]
    public void TheBrotherWearsHatCapeAndCaneThenTheShoesCanBeTaken()
    {
        Transform puzzle = Holder(Start());
        // The brother is not tappable, so only items dropped on his rect reach him.
        BrotherA3_4 brother = Put<BrotherA3_4>(puzzle, "brotherA", 0f, 1f, false);
        Hidden(brother, "brotherB", "brotherC", "brotherD", "brotherE", "brotherF", "brotherG", "Cape_Cane", "hat_Cane", "Cape_hat");
        ShoesA shoes = Piece<ShoesA>(puzzle, "shoesA", 42, 2f, -2f);
        GameObject carpet = Scene.Thing(puzzle.gameObject, "carpet", -2f, -2f, false);
        With(brother, "shoesA", shoes, "carpet", carpet, "carpet2", Hidden(puzzle, "carpet2"));
        object[] wear = { "brother", brother, "targetRect", Around(0f, 1f), "targetItem", brother };
        Hat hat = With(Piece<Hat>(puzzle, "hat", 43, -2f, 2f), wear);
        Cape cape = With(Piece<Cape>(puzzle, "cape", 44, 0f, 3f), wear);
        Cane cane = With(Piece<Cane>(puzzle, "cane", 45, 2f, 2f), wear);
        Hidden(cane, "lampB");
        puzzle.gameObject.SetActive(true);

        Tap(shoes);
        // The shoes cannot be taken before the brother is dressed.
        Assert.Empty(Inventory);
        Take(hat, cape, cane);

        Use(hat, 0f, 1f);
        Assert.True(On(brother, "brotherF"));
        Use(cape, 0f, 1f);
        Assert.True(On(brother, "Cape_hat"));
        Use(cane, 0f, 1f);
        Assert.True(On(brother, "brotherC"));
        // The cane replaces the cape-and-hat state with C, and the carpet swaps for carpet2.
        Assert.False(On(brother, "Cape_hat"));
        Assert.False(carpet.activeSelf);
        Assert.True(On(puzzle, "carpet2"));

        Tap(shoes);
        // Once he is dressed, a second tap takes the shoes.
        Assert.Equal(new Item[] { shoes }, Inventory);
    }

    // The hero wears the flower (and letter); GO walks him left, panning the room; with
    // both he wins, with the flower alone the game is over.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheHeroWithFlowerAndLetterWins(bool letterToo)
    {
        Transform puzzle = Holder(Start());
        HeroStandA hero = Put<HeroStandA>(puzzle, "heroStandA", 1f, 0f, false);
        Hidden(hero, "heroStandB", "heroStandC", "heroStandD", "hero_fail", "hero_fail_letter", "hero_fail_flower", "hero_success", "heroDownUnder");
        foreach (string walk in new[] { "A", "B", "C", "D" })
        {
            // Two frames for each of walks A to D, named herowalkingA_1 through herowalkingD_2.
            Hidden(hero, "herowalking" + walk + "_1", "herowalking" + walk + "_2");
        }
        FavoriteA4_5 favorite = Put<FavoriteA4_5>(puzzle, "favoriteA", -5f, 0f, false);
        Hidden(favorite, "favoriteB_1", "favoriteB_2", "favoriteC");
        // The macho is built inline as the value of the button's macho field.
        GoBtn4_5 go = Put<GoBtn4_5>(puzzle, "goBtn", 0f, -3f, true, "heroStandA", hero, "favoriteA", favorite,
            "macho", Put<Macho4_5>(puzzle, "macho", -1f, -1f, false));
        object[] onHero = { "targetRect", Around(1f, 0f), "targetItem", hero };
        Item flower = With(Piece<Flower>(puzzle, "flower", 68, 0f, 0f, false), onHero);
        Item letter = With(Piece<LoveLetter4_5>(puzzle, "letter", 69, 0f, 0f, false), onHero);
        puzzle.gameObject.SetActive(true);
        // The two items are handed after the holder wakes and are never tapped; they are only
        // dropped on the hero.
        Hand(flower, letter);

        Use(flower, 1f, 0f);
        Assert.True(On(hero, "heroStandC"));
        if (letterToo)
        {
            Use(letter, 1f, 0f);
            Assert.True(On(hero, "heroStandD"));
        }

        Tap(go);
        Run(1.2f);
        // After 1.2 seconds the walk has panned the room left.
        Assert.Equal(-1, StageManager.Instance.GetStagePosition());
        Run(3.5f);
        // Success and the flower-only failure exclude each other, set by whether the letter was
        // worn.
        Assert.Equal(letterToo, On(hero, "hero_success"));
        Assert.Equal(!letterToo, On(hero, "hero_fail_flower"));
        Run(3.2f);
        Assert.Equal(letterToo, Shown("clearScreen"));
        Assert.Equal(letterToo, StageManager.Instance.IsCleared());
        // At 7.9 seconds the stage is cleared with the letter and over without it.
        Assert.Equal(!letterToo, Shown("missScreen"));
    }

    // Each hit takes a heart; at none the game is over and they refill (own root, as above).
    [Fact]
    public void HeartsRunOutThenTheGameIsOverAndTheyRefill()
    {
        Start();
        // Start's section is not kept; the hearts sit on their own root so they survive the
        // reload.
        Transform puzzle = Holder(null);
        HP hp = Put<HP>(puzzle, "hp", 0f, 4f, false);
        // Only heartA starts visible; heartB, heartC and the skull are hidden states.
        With(hp, "heartA", Scene.Thing(hp.gameObject, "heartA", 0f, 0f, false), "heartB", Hidden(hp, "heartB"),
            "heartC", Hidden(hp, "heartC"), "skull", Hidden(hp, "skull"));
        Macho macho = Put<Macho>(puzzle, "macho", 2f, 0f, false, "hp", hp);
        Hidden(macho, "dumbbellB");
        RunningmachineA machine = Put<RunningmachineA>(puzzle, "runningmachineA", -2f, 0f, true, "hp", hp, "macho", macho);
        Hidden(machine, "runningmachineB");
        Item dumbbell = With(Piece<Item>(puzzle, "dumbbell", 52, 0f, 0f, false), "targetRect", Around(2f, 0f), "targetItem", macho);
        puzzle.gameObject.SetActive(true);
        Hand(dumbbell);

        Tap(machine);
        Assert.True(On(hp, "heartB"));
        // The 1.1-second waits let each hit play out before the next tap.
        Run(1.1f);
        Tap(machine);
        Assert.True(On(hp, "heartC"));
        Run(1.1f);

        Use(dumbbell, 2f, 0f);
        Assert.True(On(macho, "dumbbellB"));
        // The dumbbell drop shows dumbbellB and takes the hearts to the skull.
        Assert.True(On(hp, "skull"));
        Run(1.8f);
        Assert.True(Shown("missScreen"));
        Run(0.3f);
        Assert.True(On(hp, "heartA"));
        // Just after the game over the hearts are back to heartA and the skull is hidden.
        Assert.False(On(hp, "skull"));
    }

    // The suit turns the crowd to B; only then do the cosmetics take the nerd, who comes back
    // as NerdB; NerdB's own item shows him.
    [Fact]
    public void CrowdCosmeticsAndNerds()
    {
        Transform puzzle = Holder(Start());
        Crowd crowd = Put<Crowd>(puzzle, "crowd", 0f, 2f, false);
        GameObject crowdB = Hidden(crowd, "crowdC", "crowdB");
        GameObject machoB = Scene.Thing(puzzle.gameObject, "machoB", 2f, 2f, false);
        // machoB stays active but undrawn, so Drawn later shows that the crowd turned it on.
        machoB.GetComponent<SpriteRenderer>().enabled = false;
        With(crowd, "machoB", machoB);
        Cosmetics cosmetics = Put<Cosmetics>(puzzle, "cosmetics", -2f, 0f, false, "crowdB", crowdB);
        Hidden(cosmetics, "NerdA", "NerdB");
        NerdB nerdShown = Put<NerdB>(puzzle, "nerdB", 2f, -1f, false);
        nerdShown.GetComponent<SpriteRenderer>().enabled = false;
        // nerdItem is also a NerdB, but as an item it is dropped onto the undrawn nerdShown to
        // make him appear.
        NerdB nerdItem = With(Piece<NerdB>(puzzle, "nerdItem", 66, 0f, 0f, false), "targetRect", Around(2f, -1f), "targetItem", nerdShown);
        NerdA4_4 nerd = Piece<NerdA4_4>(puzzle, "nerdA", 65, 0f, 0f, false);
        // The nerd's nerdA field points at itself, and nerdB at the item it is swapped for.
        With(nerd, "nerdA", nerd, "nerdB", nerdItem, "crowdB", crowdB, "targetRect", Around(-2f, 0f), "targetItem", cosmetics);
        Item suit = With(Piece<Item>(puzzle, "machoItem", 105, 0f, 0f, false), "targetRect", Around(0f, 2f), "targetItem", crowd);
        puzzle.gameObject.SetActive(true);
        Hand(nerd, suit);

        Use(nerd, -2f, 0f);
        // Before the suit the cosmetics ignore the nerd, and he stays in the inventory.
        Assert.False(On(cosmetics, "NerdA"));
        Assert.Equal(new Item[] { suit, nerd }, Inventory);

        Use(suit, 0f, 2f);
        Assert.True(crowdB.activeSelf && Drawn(machoB.transform));

        Use(nerd, -2f, 0f);
        Assert.True(On(cosmetics, "NerdA"));
        Run(0.6f);
        Assert.True(On(cosmetics, "NerdB"));
        Run(0.3f);
        // 0.9 seconds after the drop, the nerd has been swapped for the NerdB item.
        Assert.Equal(new Item[] { nerdItem }, Inventory);
        Run(0.7f);
        Assert.False(On(cosmetics, "NerdB"));
        Ok();

        Use(nerdItem, 2f, -1f);
        Assert.True(Drawn(nerdShown));
        // Dropping the NerdB item draws the shown nerd and empties the inventory.
        Assert.Empty(Inventory);
    }

    // Item 48 brings callout B, the fan callout C, then item 49 clears; without the fan it
    // ends the game.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheBrothersCalloutsDecideClearOrGameOver(bool fanOn)
    {
        Transform puzzle = Holder(Start());
        BrotherA4_1 brother = Put<BrotherA4_1>(puzzle, "brotherA", 0f, 1f, false);
        // Hidden returns the last name, so calloutB is CalloutB.
        GameObject calloutB = Hidden(brother, "CalloutA", "CalloutC", "brotherB", "CalloutB");
        // The phone is untappable, so it can enter the inventory only through the brother.
        Sphone phone = Piece<Sphone>(puzzle, "sphone", 47, 0f, 0f, false);
        With(brother, "sphone", phone);
        FanA4_1 fan = Put<FanA4_1>(puzzle, "fanA", -2f, 0f, true, "brother", brother, "CalloutB", calloutB);
        Hidden(fan, "fanB");
        object[] onBrother = { "targetRect", Around(0f, 1f), "targetItem", brother };
        Item item48 = With(Piece<Item>(puzzle, "item48", 48, 0f, 0f, false), onBrother);
        Item item49 = With(Piece<Item>(puzzle, "item49", 49, 0f, 0f, false), onBrother);
        puzzle.gameObject.SetActive(true);
        Hand(item48, item49);

        Tap(fan);
        // The fan tapped before item 48 does not switch on.
        Assert.False(On(fan, "fanB"));
        Use(item48, 0f, 1f);
        Assert.True(calloutB.activeSelf);
        if (fanOn)
        {
            Tap(fan);
            Assert.True(On(fan, "fanB"));
            Assert.True(On(brother, "CalloutC"));
        }

        Use(item49, 0f, 1f);
        Assert.Equal(fanOn, On(brother, "brotherB"));
        // With the fan on the inventory is now empty; without it, it holds the phone.
        Assert.Equal(fanOn ? new Item[0] : new Item[] { phone }, Inventory);
        Run(1.1f);
        Assert.Equal(fanOn, Shown("clearScreen") && StageManager.Instance.IsCleared());
        Assert.Equal(!fanOn, Shown("missScreen"));
        // After 1.1 seconds the inventory is empty in both cases.
        Assert.Empty(Inventory);
    }

    // Dragged to the flower shop the brother changes, the flower turns him back, and dragged
    // to the fast food he ends the game; the macho changes into the suit, and only suited does he turn
    // the crowd. Each goes back to where he stood.
    [Fact]
    public void DraggedCharactersChangeOnTheirRects()
    {
        Transform section = Start();
        Transform puzzle = Holder(section);
        // The brother and the flower are placed one sideMove to the right, in the part of the room
        // shown after the pan.
        float right = StageBase.sideMove;
        BrotherA4_5 brother = Put<BrotherA4_5>(puzzle, "brotherA", right + 1f, 0f, true,
            "flowerShopRect", Around(-2f, 2f), "fastFoodRect", Around(2f, 2f));
        Hidden(brother, "brotherB", "brotherC");
        Flower flower = With(Piece<Flower>(puzzle, "flower", 68, right + 2f, -2f), "brother", brother);
        puzzle.gameObject.SetActive(true);
        StageManager.Instance.MoveRight();
        // The pan plays out before the second holder is built.
        Run(0.7f);
        // The second holder is built after the pan and activated on its own, so the macho and the
        // crowd wake in the moved room.
        Transform later = Holder(section);
        Crowd crowd = Put<Crowd>(later, "crowd", right - 2f, 2f, false);
        Hidden(crowd, "crowdB", "crowdC");
        Macho4_4 macho = Put<Macho4_4>(later, "macho", right + 1f, -1f, true,
            "suitRect", Around(2f, 2f), "crowdRect", Around(-2f, 2f), "crowd", crowd);
        Hidden(macho, "machoB");
        later.gameObject.SetActive(true);

        Drag(macho, -2f, 2f);
        // The unsuited macho leaves the crowd unchanged.
        Assert.False(On(crowd, "crowdB"));
        Drag(macho, 2f, 2f);
        Assert.True(On(macho, "machoB"));
        Assert.False(Drawn(macho));
        Drag(macho, -2f, 2f);
        Assert.True(On(crowd, "crowdB"));
        Assert.False(Drawn(crowd));
        // Local x right + 1 now sits at world x 1, because the pan offset cancels right; the macho
        // is back there after each drag.
        Assert.Equal(new Vector3(1f, -1f, 0f), macho.transform.position);

        Drag(brother, -2f, 2f);
        Assert.True(On(brother, "brotherB"));
        Assert.Equal(new Vector3(1f, 0f, 0f), brother.transform.position);
        Take(flower);
        Assert.False(On(brother, "brotherB"));
        Assert.True(Drawn(brother));
        Drag(brother, 2f, 2f);
        Assert.True(On(brother, "brotherC"));
        Assert.Equal(new Vector3(1f, 0f, 0f), brother.transform.position);
        Run(1.8f);
        // After the fast-food drag, 1.8 seconds bring the miss screen.
        Assert.True(Shown("missScreen"));
    }
}
