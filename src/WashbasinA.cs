/*
 * Clicking hides the basin, shows WashbasinB and triggers game over. 1.2 s later Recover restores
 * its look and makes it clickable again.
 */
using UnityEngine;

public class WashbasinA : Item
{
    [SerializeField]
    private GameObject WashbasinB;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");

        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;

        WashbasinB.SetActive(true);

        Main.Instance.GameOver();
        Invoke("Recover", 1.2f);
    }

    private void Recover()
    {
        WashbasinB.SetActive(false);
        GetComponent<SpriteRenderer>().enabled = true;
        GetComponent<BoxCollider2D>().enabled = true;
    }
}
