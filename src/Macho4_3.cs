/*
 * Declares an Item subtype that adds no members, so it behaves exactly as Item.
 */
using UnityEngine;

public class Macho4_3 : Item {
}
