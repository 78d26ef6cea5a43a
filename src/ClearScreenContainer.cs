/*
 * Editor-created asset holding four sprite arrays, one for each result screen variant.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "Assets/Create ClearScreen Container")][Serializable]
public class ClearScreenContainer : ScriptableObject
{
    public Sprite[] result1;
    public Sprite[] result2;
    public Sprite[] result3;
    public Sprite[] result4;
}
