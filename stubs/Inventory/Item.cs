// Stands in for the Inventory Master package's Item: one kind of item, its count and its icon.
using System;
using UnityEngine;

/// <summary>
/// An item: its id, name, count (itemValue) and icon
/// </summary>
[Serializable]
public class Item
{
	public int itemID;
	public string itemName;
	public int itemValue;
	public Sprite itemIcon;
}
