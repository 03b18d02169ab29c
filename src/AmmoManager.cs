using UnityEngine;

/// <summary>
/// A gun's ammo: which gun it is, the ammo carried, the ammo in the magazine and the magazine's size.
/// </summary>
public class AmmoManager : MonoBehaviour
{
	/// <summary>
	/// The gun's item number, which picks its reload sound
	/// </summary>
	public int gunID;
	public int totalAmmo;
	public int magazineAmmo;
	public int MaxMagazineAmmo;
}
