/*
 * Once, at Awake, scales this object and shifts it vertically. Which values it uses depends on
 * whether the screen is more than twice as tall as it is wide. The high execution-order value
 * makes its Awake run after components with lower orders.
 */
using UnityEngine;

[DefaultExecutionOrder(10000)]
public class UIAdjust : MonoBehaviour{
	public float adjustScale = 1;
	public float adjustScale_Normal = 1;
	public float adjustY_Aspect_Over2 = 0;
	public float adjustY_Normal = 0;

    void Awake(){
		AdjustLayout();
	}
		

	void AdjustLayout(){
		AdjustScale();
		// A 1125×2436 screen gives 2.165 and uses the Over2 values; a 750×1334 screen gives 1.78
		// and uses the Normal values.
		float aspect = (float)Screen.height / Screen.width;
		Vector3 pos = this.transform.position;

		RectTransform rect_transform = this.gameObject.GetComponent<RectTransform>();
		// UI objects are shifted in local space, and other objects in world space.
		if(rect_transform != null){
			Vector3 local_pos = rect_transform.localPosition;
			if(aspect > 2){
				local_pos.y += adjustY_Aspect_Over2;
			}else{
				local_pos.y += adjustY_Normal;
			}
			rect_transform.localPosition = local_pos;
		}else{
			if(aspect > 2){
				pos.y += adjustY_Aspect_Over2;
			}else{
				pos.y += adjustY_Normal;
			}
			this.transform.position = pos;
		}
	}

	void AdjustScale(){
		float aspect = (float)Screen.height / Screen.width;
		// The existing scale is multiplied rather than replaced, so repeated calls would compound.
		Vector3 scale = this.transform.localScale;

		if(aspect > 2){
			scale *= adjustScale;
		}else{
			scale *= adjustScale_Normal;
		}
		this.transform.localScale = scale;
    }
}
