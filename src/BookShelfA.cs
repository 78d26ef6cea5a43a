/*
 * Successive clicks move the bookshelf through its inner states, in order.
 */
using UnityEngine;

public class BookShelfA : Item
{
    /// <summary>
    /// Counts clicks. The first click swaps the sprite for bookshelfB, and the second swaps
    /// bookshelfB for bookshelfC and disables the collider. From the third click on no case
    /// matches, so nothing changes.
    /// </summary>
    private int counter;

    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow(name + ": OnItemClicked");
        ++counter;
        switch (counter)
        {
            case 1:
                GetComponent<SpriteRenderer>().enabled = false;
                transform.Find("bookshelfB").gameObject.SetActive(true);
                break;
            case 2:
                GetComponent<BoxCollider2D>().enabled = false;
                transform.Find("bookshelfB").gameObject.SetActive(false);
                transform.Find("bookshelfC").gameObject.SetActive(true);
                break;
        }
    }
}
