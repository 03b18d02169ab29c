// Stands in for the DamagePackage that hits send with OnHit: what a hit did and where.
using UnityEngine;

public class DamagePackage
{
	public int Damage;
	public Vector3 Normal;
	public Vector3 Direction;
	public Vector3 Position;
	public string ID;
	public string Team;
}
