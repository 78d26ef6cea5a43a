/*
 * Lets the player drag this brother around and reacts to where it is dropped. Awake records the
 * start position, shifted by StageBase.sideMove, and the original scale. Pressing enlarges the
 * sprite 2.3 times, and dragging moves it by the mouse's world-space change each frame. On release
 * the position is tested against two serialized rectangles, then the brother snaps back to the
 * start and shrinks. A drop in flowerShopRect shows brotherB; a drop in fastFoodRect shows
 * brotherC and raises game over, and Recover later restores the sprite.
 */
using UnityEngine;

public class BrotherA4_5 : Item
{
    private SpriteRenderer renderer;

    [SerializeField]
    private Rect flowerShopRect;
    [SerializeField]
    private Rect fastFoodRect;

    private const float kDragginScale = 2.3f;

    private string m_ItemName;
    private Vector3 m_StartPos;
    private Vector3 m_MousePrePos;
    private int m_MoveId;
    private Vector3 m_Scale;

    public void ChangeToA()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        transform.Find("brotherB").gameObject.SetActive(false);
    }

    private void Awake()
    {
        renderer = GetComponent<SpriteRenderer>();
        m_StartPos = transform.position;
        // The stored start point has StageBase.sideMove subtracted from x. Example: placed at x 3
        // with sideMove 1, the brother snaps back to x 2.
        m_StartPos.x -= StageBase.sideMove;
        m_Scale = transform.localScale;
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
        m_MousePrePos = GetMousePos();
        // The stored m_Scale is the base, not the current scale, so repeated presses never
        // compound. A scale of 1 always grows to 2.3.
        LeanTween.scale(gameObject, m_Scale * kDragginScale, 0.1f);
    }

    private void OnMouseDrag()
    {
        Vector3 mousePos = GetMousePos();
        // Moving by the change since the last frame, not to the absolute cursor point, keeps the
        // offset between the cursor and the sprite where it was grabbed.
        Vector3 deltaPos = mousePos - m_MousePrePos;
        m_MousePrePos = mousePos;

        Vector3 newPos = transform.position + deltaPos;
        // Z is pinned to the start depth so that the depth produced by ScreenToWorldPoint never
        // ends up in the position.
        newPos.z = m_StartPos.z;

        // Any unfinished move tween is cancelled first, so only the newest 0.01 s move drives the
        // position.
        if (LeanTween.isTweening(m_MoveId))
        {
            LeanTween.cancel(m_MoveId);
        }

        m_MoveId = LeanTween.move(gameObject, newPos, 0.01f).id;
    }

    private void OnMouseUp()
    {
        // Rect.Contains uses only x and y of the world position. If both rectangles contain the
        // point, flowerShopRect takes precedence.
        if (flowerShopRect.Contains(transform.position))
        {
            // The enabled check stops a repeat drop from replaying a pose that is already showing.
            if (GetComponent<SpriteRenderer>().enabled)
            {
                GetComponent<SpriteRenderer>().enabled = false;
                transform.Find("brotherB").gameObject.SetActive(true);
            }

        }
        else if (fastFoodRect.Contains(transform.position))
        {
            if (GetComponent<SpriteRenderer>().enabled)
            {
                GetComponent<SpriteRenderer>().enabled = false;
                transform.Find("brotherC").gameObject.SetActive(true);
                Invoke("GameOver", 0.7f);
            }
        }

        // Whatever the drop result, the brother returns to m_StartPos and its original scale.
        SetStartPos();
        LeanTween.scale(gameObject, m_Scale, 0.1f);
    }

    /// <summary>
    /// This overload only stores a new start point; the parameterless overload moves the brother
    /// there.
    /// </summary>
    public void SetStartPos(Vector3 pos)
    {
        m_StartPos = pos;
    }

    public void SetStartPos()
    {
        transform.position = m_StartPos;
    }

    private void GameOver()
    {
        Main.Instance.GameOver();
        Invoke("Recover", 1.2f);
    }

    private void Recover()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        transform.Find("brotherC").gameObject.SetActive(false);
    }

    /// <summary>
    /// Has the same effect as a drop in flowerShopRect, for callers outside the drag handling.
    /// </summary>
    public void FloowerShop()
    {
        if (GetComponent<SpriteRenderer>().enabled)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            transform.Find("brotherB").gameObject.SetActive(true);
        }
    }
}
