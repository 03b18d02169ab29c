// Stands in for the block-world package's CharacterCollider: the size of the character's upright
// capsule, used to refuse blocks placed inside the character.
using UnityEngine;

/// <summary>
/// The character's upright capsule, centred on the character's position
/// </summary>
public class CharacterCollider : MonoBehaviour
{
	/// <summary>
	/// Full height, from the bottom of the capsule to its top
	/// </summary>
	public float height = 2f;
	public float radius = 0.5f;
}
