// Stands in for the block-world package's MapRayIntersection: a ray cast against the map's cells.
using UnityEngine;

/// <summary>
/// Ray against the block map
/// </summary>
public static class MapRayIntersection
{
	/// <summary>
	/// Marches the ray cell by cell (cells are unit cubes centred on integer coordinates, their faces at
	/// ±0.5) and gives the point where it first enters a non-empty cell (cross blocks count), or the
	/// origin itself when that lies in one
	/// </summary>
	/// <returns>The point on the cell's face, or null when no such cell is within the distance.</returns>
	public static Vector3? Intersection (Map map, Ray ray, float distance)
	{
		float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
		float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
		int[] cell = new int[3];
		int[] step = new int[3];
		float[] tMax = new float[3];
		float[] tDelta = new float[3];
		for (int i = 0; i < 3; i++) {
			// On a face, the start cell is the one the ray goes into.
			cell [i] = d [i] >= 0 ? Mathf.FloorToInt (o [i] + 0.5f) : Mathf.CeilToInt (o [i] - 0.5f);
			step [i] = d [i] > 0 ? 1 : (d [i] < 0 ? -1 : 0);
			tMax [i] = step [i] == 0 ? Mathf.Infinity : (cell [i] + step [i] * 0.5f - o [i]) / d [i];
			tDelta [i] = step [i] == 0 ? Mathf.Infinity : step [i] / d [i];
		}
		float t = 0f;
		while (t <= distance) {
			if (!map.GetBlock (new Vector3i (cell [0], cell [1], cell [2])).IsEmpty ())
				return ray.origin + ray.direction * t;
			int axis = tMax [0] < tMax [1] ? (tMax [0] < tMax [2] ? 0 : 2) : (tMax [1] < tMax [2] ? 1 : 2);
			t = tMax [axis];
			cell [axis] += step [axis];
			tMax [axis] += tDelta [axis];
		}
		return null;
	}
}
