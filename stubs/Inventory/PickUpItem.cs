// Stands in for the Inventory Master package's PickUpItem: the item a dropped object carries.
using UnityEngine;

/// <summary>
/// The item carried by a dropped object
/// </summary>
public class PickUpItem : MonoBehaviour
{
	public Item item;
}
