using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The drop rule the section puzzles rest on.
public class EngineRulesTests : SceneTest
{
    // Dropped on its rect 2 or 3 on the matching side, an item runs the matching NextOwnAction
    // and target NextAction and stays (rect 1, which uses it up, is tested through the host); on the wrong side it goes back.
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

        Use(tool, 2f, 0f);
        Run(0.2f);
        Assert.Empty(Probe.Log);
        Assert.Equal(home, slot.position);

        Use(tool, -2f, 0f);
        Assert.Equal(new[] { "tool NextOwnAction3", "t3 NextAction3 tool" }, Probe.Log);
        StageManager.Instance.MoveRight();
        Run(0.7f);
        Probe.Log.Clear();
        Use(tool, 2f, 0f);
        Assert.Equal(new[] { "tool NextOwnAction2", "t2 NextAction2 tool" }, Probe.Log);
        Assert.Equal(new Item[] { tool }, Inventory);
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
