using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine and tween rules the section puzzles rest on.
public class EngineRulesTests : SceneTest
{
    // Job 13: dropped on its rect 1, 2 or 3 on the matching side, an item runs the matching NextOwnAction
    // and target NextAction (only rect 1 uses it up); elsewhere or on the wrong side it goes back.
    [Fact]
    public void ADroppedItemActsOnTheRectAndSideItFalls()
    {
        Start();
        Transform probes = Holder(null);
        Probe[] targets = { Probe.Make(probes, "t1"), Probe.Make(probes, "t2"), Probe.Make(probes, "t3") };
        Probe tool = With(Probe.Make(probes, "tool"), "targetRect", Around(0f, 2f), "targetItem", targets[0],
            "targetRect2", Around(2f, 0f), "targetItem2", targets[1], "targetScreenPosition2", 1,
            "targetRect3", Around(-2f, 0f), "targetItem3", targets[2]);
        probes.gameObject.SetActive(true);
        Hand(tool);
        Transform slot = ItemManager.instance.transform.Find("slot1");
        Vector3 home = slot.position;

        Use(tool, 0f, -2f);
        Use(tool, 2f, 0f);
        Run(0.2f);
        Assert.Empty(Probe.Log);
        Assert.Equal(home, slot.position);

        Use(tool, -2f, 0f);
        Assert.Equal(new[] { "tool NextOwnAction3", "t3 NextAction3 tool" }, Probe.Log);
        StageManager.Instance.MoveRight();
        Run(0.7f);
        Probe.Log.Clear();
        Use(tool, 0f, 2f);
        Use(tool, 2f, 0f);
        Assert.Equal(new[] { "tool NextOwnAction2", "t2 NextAction2 tool" }, Probe.Log);
        Assert.Equal(new Item[] { tool }, Inventory);

        StageManager.Instance.MoveLeft();
        Run(0.7f);
        Probe.Log.Clear();
        Use(tool, 0f, 2f);
        Assert.Equal(new[] { "tool NextOwnAction", "t1 NextAction tool" }, Probe.Log);
        Assert.Empty(Inventory);
        Assert.False(slot.gameObject.activeSelf);
    }

    // StageManager.Load instantiates the section prefab: the copy's fields and arrays point at the copy's
    // own objects, the copy wakes (the prefab never does), and a reload replaces it with a fresh copy
    // while the old one compares equal to null.
    [Fact]
    public void ALoadedSectionIsAFreshCopyWiredToItself()
    {
        Start();
        Item outside = new GameObject("outside").AddComponent<Item>();
        GameObject holder = new GameObject("~holder");
        holder.SetActive(false);
        GameObject room = new GameObject("Room");
        room.transform.SetParent(holder.transform, false);
        Stage4_5 stage = room.AddComponent<Stage4_5>();
        ClockA clock = Thing(room.transform, "clockA").AddComponent<ClockA>();
        DoveLeft dove = With(Piece<DoveLeft>(room.transform, "doveLeft", 30), "clockA", clock);
        ChairB chair = With(Thing(room.transform, "chairB").AddComponent<ChairB>(), "letterSet", outside);
        With(stage, "items", new Item[] { dove });
        ((GameObject[])Scene.Get(StageManager.Instance, "stagePrefabs"))[19] = room;

        StageManager.Instance.Load(4, 5);
        Transform copy = StageManager.Instance.transform.Find("Room(Clone)");
        DoveLeft doveCopy = copy.Find("doveLeft").GetComponent<DoveLeft>();
        Assert.Same(copy.Find("clockA").GetComponent<ClockA>(), Scene.Get(doveCopy, "clockA"));
        Assert.Same(outside, Scene.Get(copy.Find("chairB").GetComponent<ChairB>(), "letterSet"));
        Assert.Equal(new Item[] { doveCopy }, Inventory);
        Assert.False(Drawn(copy.Find("chairB")));
        Assert.True(Drawn(chair));
        Assert.Same(clock, Scene.Get(dove, "clockA"));

        ItemManager.instance.ClearItems();
        StageManager.Instance.Load(4, 5);
        Frame();
        Assert.True(copy == null && doveCopy == null);
        Assert.False(doveCopy);
        Transform fresh = StageManager.Instance.transform.Find("Room(Clone)");
        Assert.True(fresh != null);
        Assert.Equal(new Item[] { fresh.Find("doveLeft").GetComponent<Item>() }, Inventory);
    }

    // As the item scripts chain their animations: waits, callbacks and tweens run one after another,
    // and cancelling the sequence by id stops what is left.
    [Fact]
    public void ASequenceRunsItsStepsInTurnUntilCancelled()
    {
        GameObject go = new GameObject("mover");
        List<string> log = new List<string>();
        LTSeq seq = LeanTween.sequence();
        seq.append(0.5f);
        seq.append(() => log.Add("shown"));
        seq.append(LeanTween.moveLocal(go, new Vector3(4f, 0f, 0f), 1f));
        seq.append(() => log.Add("moved"));

        Run(0.45f);
        Assert.Empty(log);
        Run(0.1f);
        Assert.Equal(new[] { "shown" }, log);
        Run(0.5f);
        Assert.InRange(go.transform.localPosition.x, 1.6f, 2.4f);
        Run(0.6f);
        Assert.Equal(new[] { "shown", "moved" }, log);
        Assert.Equal(4f, go.transform.localPosition.x);

        LTSeq halted = LeanTween.sequence();
        halted.append(LeanTween.moveLocal(go, Vector3.zero, 1f));
        halted.append(() => log.Add("back"));
        Run(0.5f);
        LeanTween.cancel(halted.id);
        float x = go.transform.localPosition.x;
        Run(1f);
        Assert.Equal(x, go.transform.localPosition.x);
        Assert.InRange(x, 1.6f, 2.4f);
        Assert.DoesNotContain("back", log);
    }
}

// An item that records the drop calls it gets.
public class Probe : Item
{
    public static readonly List<string> Log = new List<string>();

    public static Probe Make(Transform parent, string name)
    {
        Log.Clear();
        return SceneTest.Piece<Probe>(parent, name, 0, 0f, 0f, false);
    }

    public override void NextAction(Item item)
    {
        Log.Add(name + " NextAction " + item.name);
    }

    public override void NextAction2(Item item)
    {
        Log.Add(name + " NextAction2 " + item.name);
    }

    public override void NextAction3(Item item)
    {
        Log.Add(name + " NextAction3 " + item.name);
    }

    public override void NextOwnAction()
    {
        Log.Add(name + " NextOwnAction");
    }

    public override void NextOwnAction2()
    {
        Log.Add(name + " NextOwnAction2");
    }

    public override void NextOwnAction3()
    {
        Log.Add(name + " NextOwnAction3");
    }
}
