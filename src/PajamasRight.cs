using UnityEngine;

/// <summary>
/// On click it fades out over 0.5 s and is collected. As its own action after use, it deactivates
/// itself and activates pajamas_center. It triggers bathtubA.OpenAnimation only when towel_center
/// is also active.
/// </summary>
public class PajamasRight : Item {

    [SerializeField]
    private BathtubA bathtubA;

    [SerializeField]
    private GameObject pajamas_center;

    [SerializeField]
    private GameObject towel_center;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("PajamasRight: OnItemClicked");

        LeanTween.alpha(gameObject, 0.0f, 0.5f);
        ItemManager.instance.GetItem (this);
    }

    public override void NextOwnAction()
    {
        ExUtils.DebugYellow(name + ": NextOwnAction");
        gameObject.SetActive (false);
        pajamas_center.gameObject.SetActive (true);

        // Both center objects must be active before the bathtub opens.
        if (towel_center.gameObject.active && pajamas_center.gameObject.active) {
            bathtubA.OpenAnimation();
        }
    }
}
