/*
 * Clicks do nothing until brotherC is active; after that, a LeanTween sequence callback activates
 * the child codeB and hides this sprite.
 */
using UnityEngine;
using UniRx;

public class CodeA : Item
{

    [SerializeField]
    private GameObject brotherC;
    
    protected override void OnItemClicked()
    {   
        ExUtils.DebugYellow(this.name + ": OnItemClicked");
        if(!brotherC.active)
        {
            return;
        }
        LeanTween.sequence().append(()=>
        {
            transform.Find("codeB").gameObject.SetActive(true);
            GetComponent<SpriteRenderer>().enabled = false;
        });
    }
}
