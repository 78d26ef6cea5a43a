/*
 * Item subclass that adds nothing of its own and keeps the base Item behavior unchanged.
 */
using UnityEngine;

public class WmachineB : Item
{

}
