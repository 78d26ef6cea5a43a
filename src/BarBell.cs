/*
 * Declares no members, so it behaves exactly as the base Item does.
 */
using UnityEngine;

public class BarBell : Item
{

}
