/*
 * Controls a second camera that starts disabled and is switched on or off on request. Its field of
 * view comes from the same aspect formula as CameraMain with a fixed base of 52. ChangeFov tweens
 * the main camera's field of view, using this class's start value.
 */
using System;
using UnityEngine;

public class CameraSub : MonoBehaviour {
	public static CameraSub Instance;
	const float kBaseFov = 52;
	float startFov = 0;
    void Awake()
    {
        // Each Awake overwrites Instance, so the last component to wake is the one returned.
        Instance = this;
    }

	void Start () {
		ChangeStartFov();
		GetComponent<Camera>().enabled = false;
    }

	public void Enable(bool v)
    {
        // IsSupportedDevices returns true, so an enable request always goes ahead.
        if (v && !IsSupportedDevices()) {
           return;
        }
        GetComponent<Camera>().enabled = v;
        ChangeStartFov();
    }


    bool IsSupportedDevices()
    {
        return true;
    }

    void ChangeStartFov()
    {
        try
        {
            startFov = convertBaseFov(kBaseFov);
            // Camera.allCameras lists only enabled cameras; if it has fewer than two, indexing
            // throws and the empty catch leaves only startFov updated.
            Camera[] cameras = Camera.allCameras;
            cameras[1].fieldOfView = startFov;
        }
        catch (Exception)
        {
        }
    }

    public float convertBaseFov(float baseFov)
    {
        float base_v_aspect = 1334/750f;
        return (float)Screen.height / Screen.width / base_v_aspect * baseFov;
    }

    public void ChangeFov(int mode, float scale = 1)
    {
        float next_fov = 0.0f;
        if (mode == 2)
        {
            next_fov = startFov * (58.0f / kBaseFov) * scale;
        }
        else
        {
            next_fov = startFov;
        }
        // This reads and tweens Camera.main, not this component's own camera.
        float prev_fov = Camera.main.fieldOfView;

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
