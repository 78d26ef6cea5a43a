/*
 * Registry whose Awake publishes this instance as Instance; Add appends objects to the static
 * goList and logs a running count, and pressing S calls SavePrefab with a path built from the main
 * camera's name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PrefabManager : MonoBehaviour
{
	public static PrefabManager Instance;

	public static List<GameObject> goList= new List<GameObject>();

	int addCounter = 0;


	void Awake() {
		Instance = this;
	}

	void Start()
	{
	}

	void Update()
	{
		if (Input.GetKeyDown("a"))
		{
		}

		if (Input.GetKeyDown("s"))
		{
			SavePrefab("Assets/Resources/"+Camera.main.gameObject.name+".prefab");
		}
	}

	public void Add(GameObject go) {
		addCounter++;
		Debug.Log("PrefabManager Add "+addCounter);
		goList.Add(go);
	}

	public void SavePrefab(string assetPath)
	{

	}

	/// <summary>
	/// ToFileTime gives a Windows file-time tick count, returned as a decimal string.
	/// </summary>
	public string GetDateFileName() {
		return DateTime.Now.ToFileTime()+"";
	}
}
