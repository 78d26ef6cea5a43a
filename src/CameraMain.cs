/*
 * Sets the main camera's vertical field of view from a base value, scaled by how much taller the
 * screen is than a 750×1334 portrait reference. ChangeFov then tweens between that start value and
 * a wider mode-2 value.
 */
using UnityEngine;

public class CameraMain : MonoBehaviour {
    public float kBaseFov = 52; //縦基準
    private float startFov = 0;

   

    void Awake(){
	    QualitySettings.SetQualityLevel(1);
	    ExUtils.DebugRed("GetQualityLevel: " + QualitySettings.GetQualityLevel());
        // Parenting the main camera here means moving this object moves the camera with it.
        Camera.main.transform.parent = gameObject.transform;
    }
    
    void Start () {
		ChangeStartFov(kBaseFov);
    }

    public void ChangeStartFov(float baseFov, float near = -1){
        ExUtils.DebugRed("ChangeStartFov baseFov=" + baseFov + " near="+ near);
        kBaseFov = baseFov;
        startFov = convertBaseFov(kBaseFov);
        Camera.main.fieldOfView = startFov;
        // near defaults to -1, so the near clip plane is changed only when a caller passes a value
        // above -1.
        if (near > -1)
        {
			Camera.main.nearClipPlane = near;
        }
    }

    public float convertBaseFov(float baseFov){
        float base_v_aspect = 1334/750f;
        // Example: a 1080×2340 screen gives 2.1667 / 1.7787 ≈ 1.218, and with base 52 that is
        // about 63.3 degrees.
        return (float)Screen.height / Screen.width / base_v_aspect * baseFov;
    }

    public void ChangeFov(int mode, float scale = 1){
        float next_fov = 0.0f;
        if (mode == 2)
        {
			// Mode 2 multiplies the start value by 58/kBaseFov (about 1.115 for base 52) and then
			// by scale; any other mode returns to the start value.
			next_fov = startFov * (58.0f / kBaseFov) * scale;
        }else
        {
            next_fov = startFov;
        }
        float prev_fov = Camera.main.fieldOfView;

        // Exact equality skips the tween when the camera is already at the target.
        if (prev_fov == next_fov)
        {
            return;
        }

        LeanTween.value(gameObject, prev_fov, next_fov, 0.9f).setDelay(0.9f).setOnUpdate((float v) =>
        {
            Camera.main.fieldOfView = v;
        });
    }       
}
