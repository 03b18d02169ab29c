using UnityEngine;

/// <summary>
/// The world's settings; enemies are placed only above its water level.
/// </summary>
public class WorldGenerator : MonoBehaviour
{
	/// <summary>
	/// The height of the water, set by the scene
	/// </summary>
	public int waterLevel;

	public int GetWaterLevel ()
	{
		return waterLevel;
	}
}
