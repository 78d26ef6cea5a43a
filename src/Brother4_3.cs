/*
 * Declares no members, so it behaves exactly as the base Item does.
 */
using UnityEngine;

public class Brother4_3 : Item
{
    
}
