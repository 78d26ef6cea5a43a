/*
 * A stage view that slides sideways by sideMove with LeanTween and keeps Main's play-screen left
 * and right buttons in step with where it sits. Subclasses clear enableLeft or enableRight in
 * Awake, and UpdateLeftRightButtons reads those flags in Start, in Setup and after each accepted
 * move. Setup then runs Init, which applies the virtual SetItemSize and passes the serialized
 * items to ItemManager only when its item array is empty. GetItems gathers child Item components,
 * one per spriteIndex.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StageBase : MonoBehaviour
{

    public const float sideMove = 5.6f;

    [SerializeField]
    private Item[] items;

    protected bool enableLeft = true;
    protected bool enableCenter = true;
    protected bool enableRight = true;

    private float sideMoveDuration = 0.6f;

    private void Start()
    {
        UpdateLeftRightButtons(transform.localPosition.x);
    }

    public void Setup()
    {
        UpdateLeftRightButtons(transform.localPosition.x);
        Init();
    }

    /// <summary>
    /// Position picks the rule: at x 0 the stage's own left and right flags apply; off centre only
    /// the button leading back toward 0 can be on, gated by enableCenter. Example: after MoveRight
    /// x is -5.6, so left follows enableCenter and right is off. The exact 0 test holds because
    /// -5.6f + 5.6f is exactly 0.
    /// </summary>
    private void UpdateLeftRightButtons(float x)
    {
        if (x == 0f)
        {
            Main.Instance.PlayScreenEnableLeftButton(enableLeft);
            Main.Instance.PlayScreenEnableRightButton(enableRight);
        }

        if (x < 0f)
        {
            Main.Instance.PlayScreenEnableLeftButton(enableCenter);
            Main.Instance.PlayScreenEnableRightButton(false);
        }
        if (x > 0f)
        {
            Main.Instance.PlayScreenEnableLeftButton(false);
            Main.Instance.PlayScreenEnableRightButton(enableCenter);
        }

    }

    public bool MoveLeft() {
        // A move is refused while any tween on this object runs, so the position read below is a
        // settled one.
        if (LeanTween.isTweening(gameObject)) {
            return false;
        }

        var pos = transform.localPosition;
        ExUtils.DebugCyan("StageBase: MoveLeft pos="+pos);
        // Stops one step right of centre: from x 5.6 a further MoveLeft returns false and nothing
        // moves.
        if (pos.x >= sideMove) {
            return false;
        }

        pos.x += sideMove;
        LeanTween.moveLocal(gameObject, pos, sideMoveDuration).setEaseOutCirc();
        // Buttons follow the target position as the tween starts, not when the slide ends.
        UpdateLeftRightButtons(pos.x);

        return true;
    }

    public bool MoveRight() {
        if (LeanTween.isTweening(gameObject)) {
            return false;
        }

        var pos = transform.localPosition;
        ExUtils.DebugCyan("StageBase: MoveRight pos="+pos);
        // Mirror of MoveLeft: from x -5.6 a further MoveRight returns false.
        if (pos.x <= -sideMove) {
            return false;
        }

        pos.x -= sideMove;
        LeanTween.moveLocal(gameObject, pos, sideMoveDuration).setEaseOutCirc();
        UpdateLeftRightButtons(pos.x);

        return true;
    }

    public bool EnabledLeft() {
        return enableLeft;
    }
    public bool EnabledCenter() {
        return enableCenter;
    }
    public bool EnabledRight() {
        return enableRight;
    }

    public Item[] GetItems()
    {
        // This local array shadows the serialized items field and reads the hierarchy, inactive
        // children included.
        Item[] items = gameObject.transform.GetComponentsInChildren<Item>(true);
        if (items == null) {
            return null;
        }
        IOrderedEnumerable<Item> itemsSortedBySpriteIndex = items.OrderBy(p => p.spriteIndex);

        List<Item> uniqueList = new List<Item>();
        int previousIndex = -1;
        
        // The sorted run keeps the first Item of each spriteIndex and drops negatives: indices 2,
        // -1, 0, 2, 0 yield one Item each for 0 and 2.
        foreach(var item in itemsSortedBySpriteIndex)
        {
            if (previousIndex != item.spriteIndex && item.spriteIndex > -1)
                uniqueList.Add(item);
            previousIndex = item.spriteIndex;
        }
        return uniqueList.ToArray();
    }

    public virtual void Init() {

        ExUtils.DebugYellow("StageBase: Init " + name);

        // With no serialized array, SetItemSize is skipped as well.
        if (items == null) {
            return;
        }
        SetItemSize();
        var arr = ItemManager.instance.GetItemArray();
        // An ItemManager that already holds items keeps them; this stage's items go only into an
        // empty one.
        if (arr.Length != 0) {
            return;
        }
        foreach(Item item in items) {
            if (item != null) {
                ItemManager.instance.GetItemSilent(item);
            }
        }
    }

    public virtual void SetItemSize() {
        ExUtils.DebugYellow("StageBase: SetItemSize");
        ItemManager.instance.SetMaxItems(5);
    }
}
