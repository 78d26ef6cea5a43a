/*
 * Reacts to two hooks from the base Item: NextAction reveals brotherA's sprite and collider and
 * starts its FloowerShop routine, and NextAction3 shows brotherC and then ends the game.
 */
using UnityEngine;
using DG.Tweening;

public class FloowersShop : Item
{
    [SerializeField]
    private BrotherA4_5 brotherA;

    [SerializeField]
    private GameObject brotherC;

    override public void NextAction(Item item)
    {
        ExUtils.DebugYellow(name + ": Nextction");
        brotherA.GetComponent<SpriteRenderer>().enabled = true;
        brotherA.GetComponent<BoxCollider2D>().enabled = true;
        brotherA.FloowerShop();
    }

    override public void NextAction3(Item item)
    {
        ExUtils.DebugYellow(name + ": Nextction3");
        brotherC.SetActive(true);
        // The delay is 3.6 / 6 = 0.6 s, and GameOver is found by its method name.
        Invoke("GameOver", 3.6f / 6f);
    }

    void GameOver()
    {
        Main.Instance.GameOver();
    }
}
