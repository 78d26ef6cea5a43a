/*
 * Lets the player drag an inventory sprite and use it on scene targets. OnMouseDown sets
 * ItemManager's dragging flag and enlarges the sprite. OnMouseDrag moves the sprite by the mouse
 * delta on each drag event. OnMouseUp tests the assigned Item's three target slots in order and
 * runs the item's and the target's actions for the first match. On a miss the sprite tweens home;
 * either way, the scale is restored and the dragging flag is cleared.
 */
using UnityEngine;

public class ItemUI : MonoBehaviour
{
    private Item                    item;
    private SpriteRenderer          renderer;

    /// <summary>
    /// Scale factor while held: a rest scale of (1,1,1) becomes (2.3,2.3,2.3).
    /// </summary>
    private const float             kDragginScale = 2.3f;
    private string                  m_ItemName;
    /// <summary>
    /// Home position, captured in Awake; drops snap or tween back here.
    /// </summary>
    private Vector3                 m_StartPos;
    /// <summary>
    /// Mouse world position at the previous drag event, so each drag moves only by the change since
    /// then.
    /// </summary>
    private Vector3                 m_MousePrePos;
    private int m_MoveId;
    private Vector3 m_Scale;

    void Awake()
    {
        renderer = GetComponent<SpriteRenderer>();
        m_StartPos = transform.position;
        m_Scale = transform.localScale;
    }

	// Use this for initialization
	void Start () {
	}

    private Vector3 GetMousePos()
    {
        return GetWorldPos(Input.mousePosition);
    }

    private Vector3 GetWorldPos(Vector3 screenPos)
    {
        return Camera.main.ScreenToWorldPoint(screenPos);
    }

    private void OnMouseDown()
    {
        ItemManager.instance.SetDragging (true);
        m_MousePrePos = GetMousePos();
        LeanTween.scale (gameObject, m_Scale * kDragginScale, 0.1f);

    }

    private void OnMouseDrag()
    {
        Vector3 mousePos = GetMousePos ();
        Vector3 deltaPos = mousePos - m_MousePrePos;

        m_MousePrePos = mousePos;
        Vector3 newPos = transform.position + deltaPos;
        // The screen-to-world conversion takes its z from the camera, so z is pinned to the home
        // depth.
        newPos.z = m_StartPos.z;
        // This cancels every tween on the object, including an unfinished scale-up, so the short
        // moves do not stack.
        if (LeanTween.isTweening (gameObject)) {
            LeanTween.cancel (gameObject);
        }
        LeanTween.move (gameObject, newPos, 0.01f);
    }

    private void OnMouseUp()
    {
        bool used = false;
        if (item != null) {
            // Slot one matches when the sprite's centre lies in the target rect and the item's
            // stage equals the current stage.
            if (item.GetTargetRect().Contains(transform.position) &&
                item.GetPositionInStage() == StageManager.GetInstance().GetStagePosition()) {
                if (item.GetTargetItem () != null && item.GetTargetItem ().isActiveAndEnabled) {
                    item.NextOwnAction ();
                    // The own action runs first and may disable the target, so the target is
                    // checked again.
                    if (item.GetTargetItem () != null && item.GetTargetItem ().isActiveAndEnabled) {
                        item.GetTargetItem().NextAction (item);
                    }
                    // Only slot one calls UsedItem here.
                    ItemManager.instance.UsedItem (item);
                    SetStartPos ();
                    used = true;
                }
            }
        }

        // Later slots run only if no earlier one matched, so at most one slot fires per drop.
        if (!used && item != null) {
            if (item.GetTargetRect2 ().Contains (transform.position) &&
                item.GetPositionInStage2 () == StageManager.GetInstance ().GetStagePosition ()) {
                if (item.GetTargetItem2 () != null && item.GetTargetItem2 ().isActiveAndEnabled) {
                    item.NextOwnAction2 ();
                    if (item.GetTargetItem2 () != null && item.GetTargetItem2 ().isActiveAndEnabled) {
                        item.GetTargetItem2 ().NextAction2 (item);
                    }
                    SetStartPos ();
                    used = true;
                }
            }
        }

        if (!used && item != null) {
            if (item.GetTargetRect3 ().Contains (transform.position) &&
                item.GetPositionInStage3 () == StageManager.GetInstance ().GetStagePosition ()) {
                if (item.GetTargetItem3 () != null && item.GetTargetItem3 ().isActiveAndEnabled) {
                    item.NextOwnAction3 ();
                    if (item.GetTargetItem3 () != null && item.GetTargetItem3 ().isActiveAndEnabled) {
                        item.GetTargetItem3 ().NextAction3 (item);
                    }
                    SetStartPos ();
                    used = true;
                }
            }
        }

        if (!used) {
            if (LeanTween.isTweening (gameObject)) {
                LeanTween.cancel (gameObject);
            }
            LeanTween.move (gameObject, m_StartPos, 0.11f);
        }

        LeanTween.scale (gameObject, m_Scale, 0.1f);
        ItemManager.instance.SetDragging (false);
    }

    /// <summary>
    /// This only records the home position; nothing moves until SetStartPos() or a missed drop.
    /// </summary>
    public void SetStartPos(Vector3 pos)
    {
        m_StartPos = pos;
    }
    public void SetStartPos()
    {
        transform.position = m_StartPos;
    }

    /// <summary>
    /// A null item deactivates this object; any other item activates it and shows the item's
    /// sprite.
    /// </summary>
    public void SetItem(Item item)
    {
        this.item    = item;
        gameObject.SetActive (item != null);
        SetImage (item == null ? null : item.sprite );
    }

    /// <summary>
    /// renderer sits on this object, so a null sprite deactivates this whole object.
    /// </summary>
    private void SetImage( Sprite sprite )
    {
        if (renderer == null) {
            return;
        }

        if (sprite != null) {
            renderer.sprite = sprite;
            renderer.gameObject.SetActive (true);
        } else {
            renderer.gameObject.SetActive (false);
        }
    }
}
