/*
 * Reacts to items used on this object and to clicks. Item 43 briefly swaps the sprite for
 * AppearanceB, raises game over and then puts the sprite back. Items 44 and 46 reveal the
 * AppearanceC and AppearanceD children, and item 44 also hands over dustClothB silently through
 * ItemManager. A click only has an effect once AppearanceD is active: the stage is then cleared
 * and this item collected.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class AppearanceA : Item
{
    [SerializeField]
    private DustClothB dustClothB;

    public override void NextAction2(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction2");
        if (item.id == 43)
        {
            // Timeline: the sprite is hidden and AppearanceB shown at 0 s, game over fires at 0.5
            // s, and the swap is undone at 2.0 s (0.5 + 1.5), after the game-over call.
            LTSeq seq = LeanTween.sequence();
            seq.append(delegate ()
            {
                GetComponent<SpriteRenderer>().enabled = false;
                transform.Find("AppearanceB").gameObject.SetActive(true);
            });
            seq.append(0.5f);
            seq.append(delegate ()
            {
                Main.Instance.GameOver();
            });
            seq.append(1.5f);
            seq.append(delegate ()
            {
                GetComponent<SpriteRenderer>().enabled = true;
                transform.Find("AppearanceB").gameObject.SetActive(false);
            });
        }
    }
    public override void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": NextAction");
        if (item.id == 44) {
            transform.Find("AppearanceC").gameObject.SetActive(true);
            ItemManager.instance.GetItemSilent (dustClothB);
        }
        if (item.id == 46) {
            transform.Find("AppearanceD").gameObject.SetActive(true);
        }
    }

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        // AppearanceD is only switched on by item 46 in NextAction, so until that item is used,
        // clicks do nothing here.
        if (transform.Find("AppearanceD").gameObject.active)
        {
            GetItem();
        }
    }

    private void GetItem()
    {
        // Clear runs before HideAndGetItem, so the stage is marked cleared before the item is
        // collected.
        StageManager.Instance.Clear();
        HideAndGetItem();
    }
}
