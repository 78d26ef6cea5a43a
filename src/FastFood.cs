/*
 * Declares no members of its own, so all of its behaviour comes from Item.
 */
using UnityEngine;
using UniRx;

public class FastFood : Item
{
   
}
