// Stands in for the Inventory Master package's ItemOnObject: the item an inventory slot holds.
using UnityEngine;

/// <summary>
/// The item held by this inventory or hotbar slot
/// </summary>
public class ItemOnObject : MonoBehaviour
{
	public Item item;
}
