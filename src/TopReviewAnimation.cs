/*
 * Rocks this RectTransform 10 degrees about its local z axis over 0.8 s, ping-ponging forever.
 */
using UnityEngine;

public class TopReviewAnimation : MonoBehaviour
{
    void Start()
    {
        LeanTween.rotateAroundLocal(
            GetComponent<RectTransform>(),
            Vector3.forward,
            10f,
            0.8f).setLoopPingPong(-1);
    }
}
