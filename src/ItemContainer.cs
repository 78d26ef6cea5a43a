/*
 * ScriptableObject asset holding a sprite array, created from the editor's asset menu.
 */
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "Assets/Create Item Container")]
[Serializable]
public class ItemContainer : ScriptableObject
{
    public Sprite[] items;
}
