/*
 * Clicking hides this desk and shows deskOther, unless DisableOnClick has armed a one-time skip of
 * the next click.
 */
using UnityEngine;

public class Desk : Item {

    [SerializeField]
    private Sprite[] sprites;
    [SerializeField]
    private GameObject deskOther;

    private SpriteRenderer renderer;
    private int spriteIndex = 0;
    private bool disableOnceClick = false;

    void Awake() {
        renderer = GetComponent<SpriteRenderer>();
    }

    protected override void OnItemClicked() {
        ExUtils.DebugYellow("Desk: OnItemClicked");

        // The flag is consumed here, so only a single click is ignored.
        if(disableOnceClick) {
            disableOnceClick = false;
            return;
        }

        deskOther.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Advances through sprites and wraps to 0; with three sprites the index goes 1, 2, 0, so the
    /// first call shows sprites[1].
    /// </summary>
    void SwitchSprite() {
        spriteIndex++;

        if (spriteIndex >= sprites.Length){
            spriteIndex = 0;
        }

        renderer.sprite = sprites[spriteIndex];
    }

    public void DisableOnClick() {
        disableOnceClick = true;
    }
}
