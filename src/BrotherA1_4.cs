/*
 * A click deactivates this brother, shows a brotherB found under the same parent, and raises game
 * over 0.6 s later.
 */
using UnityEngine;

public class BrotherA1_4 : Item
{
    protected override void OnItemClicked()
    {
        ExUtils.DebugYellow("BrotherA1_4: OnItemClicked");

        gameObject.SetActive(false);
        // The lookup goes through the parent because brotherB is a sibling of this object, not a
        // child.
        transform.parent.Find("brotherB").gameObject.SetActive(true);
        Invoke("GameOver", 0.6f);
    }

    private void GameOver()
    {
        Main.Instance.GameOver();
    }
}
