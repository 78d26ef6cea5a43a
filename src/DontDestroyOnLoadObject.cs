/*
 * Keeps its GameObject across scene loads; an overriding Awake must call this one.
 */
using UnityEngine;

public class DontDestroyOnLoadObject :  MonoBehaviour {

	protected virtual void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}
}
