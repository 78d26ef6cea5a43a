/*
 * Item icon with "show" and "hide" child images that share one sprite. Hide switches which child
 * is visible. While no sprite is set, both children stay hidden whatever flag is passed.
 */
using UnityEngine;
using UnityEngine.UI;
public class HideItem : MonoBehaviour{
    Image show;
    Image hide;

    Sprite sprite;

    void Awake()
    {
        GetImages();
    }

    void GetImages()
    {
        show = transform.Find("show").GetComponent<Image>();
        hide = transform.Find("hide").GetComponent<Image>();
    }

    public void Hide(bool hideFlag = true)
    {
        ExUtils.DebugRed("HideItem: Hide "+this.name +", " + hideFlag);

        show.gameObject.SetActive(!hideFlag);
        hide.gameObject.SetActive(hideFlag);

        // A missing sprite overrides the flag and hides both children.
        if (sprite == null)
        {
            show.gameObject.SetActive(false);
            hide.gameObject.SetActive(false);
        }

    }

    public void SetImage(Sprite sprite)
    {
        this.sprite = sprite;

        // SetImage may run before Awake, so the children are looked up here if not yet found.
        if (show == null || hide == null)
        {
            GetImages();
        }
        show.sprite = sprite;
        hide.sprite = sprite;

        if (sprite == null)
        {
            ExUtils.DebugRed("HideItem: Set Null " + this.name);
            show.gameObject.SetActive(false);
            hide.gameObject.SetActive(false);
        }
    }
}
