using UnityEngine;

/// <summary>
/// The attack shown on the attack icon; axes and swords set it when equipped, a sword put away sets
/// it back to 1.
/// </summary>
public class UpdateAttack : MonoBehaviour
{
	/// <summary>
	/// The attack shown
	/// </summary>
	public int newAttack = 1;
}
