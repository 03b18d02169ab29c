// Stands in for the block-world package's Vector3i: the integer coordinates of a block cell.
using UnityEngine;

/// <summary>
/// A cell of the block world; the cell's cube is centred on these coordinates
/// </summary>
public struct Vector3i
{
	public int x;
	public int y;
	public int z;

	public Vector3i (int x, int y, int z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static bool operator == (Vector3i a, Vector3i b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
	public static bool operator != (Vector3i a, Vector3i b) { return !(a == b); }
	public override bool Equals (object other) { return other is Vector3i && this == (Vector3i)other; }
	public override int GetHashCode () { return (x * 73856093) ^ (y * 19349663) ^ (z * 83492791); }

	/// <summary>
	/// The centre of the cell
	/// </summary>
	public static implicit operator Vector3 (Vector3i v) { return new Vector3 (v.x, v.y, v.z); }
}
