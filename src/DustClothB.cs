/*
 * Adds nothing to Item; BucketB hands this object out through ItemManager.
 */
using UnityEngine;

public class DustClothB : Item
{
    
}
