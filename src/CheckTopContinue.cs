/*
 * Shows sprite 1 when the continue flag is set and sprite 0 otherwise. CheckContinue sets the
 * flag, false by default, and refreshes the image.
 */
using UnityEngine;
using UnityEngine.UI;
public class CheckTopContinue : MonoBehaviour{

    bool continueFlag;

    [SerializeField] Sprite[] continueSprites;

	void Awake(){
    }
	
	void Start () {
        UpdateUI();        
	}

    void UpdateUI()
    {
        GetComponent<Image>().sprite = continueSprites[continueFlag?1:0];
    }

    public void CheckContinue(bool continueFlag = false)
    {
        this.continueFlag = continueFlag;
        UpdateUI();
    }
}
