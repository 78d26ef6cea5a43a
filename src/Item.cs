/*
 * Base for clickable scene objects: it turns mouse clicks into the virtual OnItemClicked, skipping
 * clicks over UI, while a menu is open or during a drag. It also gives helpers that hide or
 * collect the object. Awake places the object in one of three horizontal slots for each of its
 * three targets, and the inspector can override each slot. Serialized data describe up to three
 * drop targets (rect and item), counter settings, and the item's id and sprite, all read through
 * getters. The empty virtual Next hooks are there for subclasses to override.
 */
using UnityEngine;
using UnityEngine.Events;
using UniRx;
using DG.Tweening;

public class Item : MonoBehaviour
{

    void Awake()
    {
        // Example: x = 3.5 gives 1, x = -3.0 gives -1 and x = 0.4 gives 0; exactly ±2.8 also
        // counts as 0.
        float x = transform.position.x;
        if (x < -2.8f)
        {
            stagePosition = -1;
        }
        else if (x > 2.8f)
        {
            stagePosition = 1;
        }
        else
        {
            stagePosition = 0;
        }

        stagePosition2 = stagePosition ;
        stagePosition3 = stagePosition ;

        // The value 10 means no override; any other inspector value replaces the computed slot for
        // that target only.
        if (targetScreenPosition != 10)
        {
            stagePosition = targetScreenPosition;
        }
        if (targetScreenPosition2 != 10)
        {
            stagePosition2 = targetScreenPosition2;
        }
        if (targetScreenPosition3 != 10)
        {
            stagePosition3 = targetScreenPosition3;
        }
    }

    /// <summary>
    /// Starts at 1; the counter property reads and writes it with no bounds.
    /// </summary>
    private int m_Counter = 1;

    /// <summary>
    /// Defaults to -1 unless set in the inspector, and is read through spriteIndex.
    /// </summary>
    [SerializeField]
    private int spriteIndexInSection = -1;

    [SerializeField]
    private int itemId;

    [SerializeField]
    private Sprite itemSprite;

    [SerializeField]
    private bool eventEnabled = true;

	[SerializeField]
	private Rect targetRect;
		[SerializeField]
		private Item targetItem;

	[SerializeField]
	private bool counterType;
		[SerializeField]
		private ItemContainer counterSpriteContainer;

	[SerializeField][Space(5)]
	private Rect targetRect2;
		[SerializeField]
		private Item targetItem2;

	[SerializeField][Space(5)]
	private Rect targetRect3;
		[SerializeField]
		private Item targetItem3;

    [SerializeField]
    private int targetScreenPosition = 10;
    [SerializeField]
    private int targetScreenPosition2 = 10;
    [SerializeField]
    private int targetScreenPosition3 = 10;

    private int stagePosition;
    private int stagePosition2;
    private int stagePosition3;
  

    protected void DisableRenderColldier(bool v = true)
    {
        ExUtils.DebugYellow("DisableRenderColldier");
        // Passing true hides the sprite and turns off the collider, so mouse clicks stop reaching
        // the object; false restores both.
        GetComponent<SpriteRenderer>().enabled = !v;
        GetComponent<BoxCollider2D>().enabled = !v;
    }

    protected void HideSprite(bool v = true)
    {
        GetComponent<SpriteRenderer>().enabled = !v;
    }

    protected void HideAndGetItem()
    {
        // The fade and deactivation happen only when ItemManager accepts the item; otherwise the
        // object stays as it is.
        if (ItemManager.instance.GetItem(this)) {
            LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(() => gameObject.SetActive(false));
        }
    }

	public int GetPositionInStage()
	{
        return stagePosition;
    }
    public int GetPositionInStage2()
    {
      return stagePosition2;
    }
    public int GetPositionInStage3()
    {
      return stagePosition3;
    }

    private void OnMouseDown()
    {
        ExUtils.DebugYellow("Item: OnMouseDown");
        // Clicks are dropped when over UI or while a menu is open, and also while an item is being
        // dragged.
        if (!IsOwnEvent())
        {
            return;
        }

        if(ItemManager.instance.GetDragging())
        {
            return;
        }

        ExUtils.DebugYellow("Item: OnMouseDown process");
        OnItemClicked();
    }


    private bool IsOwnEvent()
    {
       
        // Checks the first touch and the mouse pointer; being over any UI element blocks the
        // click.
        if ((Input.touchCount > 0 && UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)) ||
            UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
          {
            return false;
        }

        if(Main.Instance.IsMenuShown())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Subclasses override this to react to a click; the base only logs.
    /// </summary>
    protected virtual void OnItemClicked()
    {
        ExUtils.DebugYellow("Item: OnItemClicked");
    }


    public virtual void NextAction(Item item)
    {
    }

    public virtual void NextOwnAction()
    {
    }

    public virtual void NextAction2(Item item)
    {
    }

    public virtual void NextAction3(Item item)
    {

    }

    public virtual void NextOwnAction2()
    {

    }

    public virtual void NextOwnAction3()
    {

    }

  

    public Sprite sprite
    {
        get
        {
            return itemSprite;
        }
        set
        {
            itemSprite = value;
        }
    }

    public int counter
    {
        get
        {
            return m_Counter;
        }

        set
        {
            m_Counter = value;
        }
    }

    public int id
    {
        get
        {
            return itemId;
        }
    }

    /// <summary>
    /// Replaces the id and sprite together; the id has no setter of its own.
    /// </summary>
    public void Set(int id, Sprite sprite)
    {
        itemId = id;
        itemSprite = sprite;
    }

    public bool EnabledEvent
    {
        get
        {
            return eventEnabled;
        }
        set
        {
            eventEnabled = value;
        }
    }

    public Rect GetTargetRect()
	{
		return targetRect;
	}

    public Rect GetTargetRect2()
	{
		return targetRect2;
	}

    public Rect GetTargetRect3()
    {
      return targetRect3;
    }

    public Item GetTargetItem()
	{
		return targetItem;
	}

    public Item GetTargetItem2()
    {
      return targetItem2;
    }

    public Item GetTargetItem3()
    {
      return targetItem3;
    }

    public bool counterItemType
	{
    	get
    	{
    		return counterType;
    	}
	}

    public ItemContainer itemContainer
    {
    	get
    	{
    		return counterSpriteContainer;
    	}
    }

    public int spriteIndex
	{
    	get
    	{
    		return spriteIndexInSection;
    	}
	}

}
