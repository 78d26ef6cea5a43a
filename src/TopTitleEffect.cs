/*
 * Every skipFrame-th Update starts an instant tween turning the RectTransform 180 degrees about
 * its local z axis, so by default it flips every 10 frames. skipFrame must be non-zero because it
 * is used as a modulus.
 */
using UnityEngine;

public class TopTitleEffect : MonoBehaviour
{
    [SerializeField]
    private int skipFrame = 10;

    private int counter = 0;

    void Start()
    {
        
    }

    void Update()
    {
        counter++;
        if (counter % skipFrame == 0) {
            LeanTween.rotateAroundLocal(
            GetComponent<RectTransform>(),
            Vector3.forward,
            180f,
            0f);       
        }
    }
}
