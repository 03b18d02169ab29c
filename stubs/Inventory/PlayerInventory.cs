// Stands in for the Inventory Master package's PlayerInventory: the player's inventory, character
// and craft panels.
using UnityEngine;

/// <summary>
/// The player's panels and their Inventory components, set by the scene
/// </summary>
public class PlayerInventory : MonoBehaviour
{
	public GameObject inventory;
	public GameObject characterSystem;
	public GameObject craftSystem;
	public Inventory mainInventory;
	public Inventory characterSystemInventory;
	public Inventory craftSystemInventory;
}
