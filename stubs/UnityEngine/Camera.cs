// Stands in for the Unity engine's Camera: a perspective view that turns screen points into rays (no rendering).
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// The ray from the camera through a screen point, in pixels from the lower left corner.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			float tanHalf = (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2f);
			float aspect = (float)Screen.width / Screen.height;
			float x = (position.x / Screen.width * 2f - 1f) * tanHalf * aspect;
			float y = (position.y / Screen.height * 2f - 1f) * tanHalf;
			return new Ray (transform.position, transform.rotation * new Vector3 (x, y, 1f));
		}
	}
}
