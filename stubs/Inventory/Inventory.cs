// Stands in for the Inventory Master package's Inventory: a panel of item slots.
using UnityEngine;

/// <summary>
/// An inventory panel
/// </summary>
public class Inventory : MonoBehaviour
{
	/// <summary>
	/// Closes the panel
	/// </summary>
	public void closeInventory ()
	{
		gameObject.SetActive (false);
	}
}
