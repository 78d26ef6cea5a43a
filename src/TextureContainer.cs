/*
 * ScriptableObject asset holding a Texture array, created through the asset create menu.
 */
using System;
using UnityEngine;

[Serializable]
[CreateAssetMenu(menuName = "Assets/Create Texture Container")]
public class TextureContainer : ScriptableObject {
	public Texture[] textures;
}
