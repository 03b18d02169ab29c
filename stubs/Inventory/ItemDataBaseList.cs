// Stands in for the Inventory Master package's ItemDataBaseList: the item database asset
// (Resources/ItemDatabase).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The item database
/// </summary>
public class ItemDataBaseList : ScriptableObject
{
	public List<Item> itemList = new List<Item> ();

	/// <summary>
	/// Gets a copy of the item with this id, so changing it leaves the database as it is
	/// </summary>
	/// <returns>The copy, or null when no item has this id.</returns>
	public Item getItemByID (int id)
	{
		foreach (Item item in itemList) {
			if (item.itemID == id) {
				return new Item { itemID = item.itemID, itemName = item.itemName, itemValue = item.itemValue, itemIcon = item.itemIcon };
			}
		}
		return null;
	}
}
