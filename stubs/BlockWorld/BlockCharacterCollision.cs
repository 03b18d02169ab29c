// Stands in for the block-world package's BlockCharacterCollision: whether a block cell overlaps
// the character.
using UnityEngine;

/// <summary>
/// Block cell against the character's collider
/// </summary>
public static class BlockCharacterCollision
{
	/// <summary>
	/// A block cell touching the character
	/// </summary>
	public struct Contact
	{
		public Vector3i block;
		/// <summary>
		/// The point of the block's cube nearest the character's position
		/// </summary>
		public Vector3 point;
	}

	/// <summary>
	/// Tests the unit cube centred on the cell against an upright capsule of the collider's height and
	/// radius whose centre is the position (not its feet); touching is not overlapping
	/// </summary>
	/// <returns>The contact, or null when they do not overlap.</returns>
	public static Contact? GetContactBlockCharacter (Vector3i block, Vector3 position, CharacterCollider collider)
	{
		// The capsule is the points within radius of a vertical segment of half length halfAxis.
		float halfAxis = Mathf.Max (0f, collider.height / 2f - collider.radius);
		Vector3 point = new Vector3 (Mathf.Clamp (position.x, block.x - 0.5f, block.x + 0.5f),
			Mathf.Clamp (position.y, block.y - 0.5f, block.y + 0.5f),
			Mathf.Clamp (position.z, block.z - 0.5f, block.z + 0.5f));
		Vector3 axis = new Vector3 (position.x, Mathf.Clamp (point.y, position.y - halfAxis, position.y + halfAxis), position.z);
		if ((point - axis).sqrMagnitude >= collider.radius * collider.radius)
			return null;
		Contact contact = new Contact ();
		contact.block = block;
		contact.point = point;
		return contact;
	}
}
