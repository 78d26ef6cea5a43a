/*
 * Bobs the object up by 1% of the screen height over 0.2 s and back, looping forever; Awake stores
 * the start position before Start uses it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopSoundAnimation : MonoBehaviour
{
    private Vector3 defaultPos;

    private void Awake()
    {
        defaultPos = transform.position;
    }

    void Start()
    {
        Vector3 pos = defaultPos;
        // Example: on a 1920-pixel-high screen the target sits 19.2 units above the start.
        pos.y += Screen.height / 100.0f;
        LeanTween.move(gameObject, pos, 0.2f).setEaseOutCirc().setLoopPingPong(-1);
    }
}
