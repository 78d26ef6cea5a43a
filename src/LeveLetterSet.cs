/*
 * Declares an Item subtype that adds no members, so it behaves exactly as Item.
 */
using UnityEngine;
using DG.Tweening;

public class LeveLetterSet : Item
{
}
