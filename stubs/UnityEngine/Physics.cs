// Stands in for the Unity engine's physics queries: Ray, RaycastHit, Collider, BoxCollider, Rigidbody and Physics (no simulation).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public enum ForceMode
	{
		Force,
		Impulse
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint (float distance)
		{
			return origin + direction * distance;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;

		public Transform transform {
			get { return collider.transform; }
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		/// <summary>
		/// The collider's box in world space, as its lowest and highest corners.
		/// </summary>
		internal virtual void GetBox (out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}
	}

	/// <summary>
	/// An axis-aligned box: its centre and size follow the object's position and scale, not its rotation.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override void GetBox (out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 middle = transform.position + Vector3.Scale (scale, center);
			Vector3 half = Vector3.Scale (new Vector3 (Math.Abs (scale.x), Math.Abs (scale.y), Math.Abs (scale.z)), size) / 2f;
			min = middle - half;
			max = middle + half;
		}
	}

	/// <summary>
	/// Forces change the velocity; nothing moves the body.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public float mass = 1f;

		public void AddForce (Vector3 force, ForceMode mode)
		{
			velocity += mode == ForceMode.Impulse ? force / mass : force * Time.deltaTime / mass;
		}
	}

	public static class Physics
	{
		private static readonly HashSet<int> ignoredLayerPairs = new HashSet<int> ();

		public static void IgnoreLayerCollision (int layer1, int layer2)
		{
			ignoredLayerPairs.Add (Math.Min (layer1, layer2) * 32 + Math.Max (layer1, layer2));
		}

		private static IEnumerable<Collider> Colliders ()
		{
			return Host.objects.Where (go => go.activeInHierarchy).SelectMany (go => go.GetComponents<Collider> ()).Where (c => c.enabled).ToArray ();
		}

		/// <summary>
		/// The nearest collider the ray enters within the distance; colliders it starts inside are not hit.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			foreach (Collider c in Colliders ()) {
				Vector3 min, max;
				c.GetBox (out min, out max);
				float enter = 0f, exit = float.PositiveInfinity;
				int axis = -1;
				for (int i = 0; i < 3; i++) {
					float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
					float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
					float lo = i == 0 ? min.x : i == 1 ? min.y : min.z;
					float hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
					if (Math.Abs (d) < 1e-9f) {
						if (o < lo || o > hi)
							exit = -1f;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					if (Math.Min (t1, t2) > enter) {
						enter = Math.Min (t1, t2);
						axis = i;
					}
					exit = Math.Min (exit, Math.Max (t1, t2));
				}
				if (axis < 0 || enter > exit || enter > nearest)
					continue;
				nearest = enter;
				float sign = -Math.Sign (axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z);
				hitInfo.collider = c;
				hitInfo.distance = enter;
				hitInfo.point = ray.GetPoint (enter);
				hitInfo.normal = new Vector3 (axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// The colliders whose box comes within the radius of the position.
		/// </summary>
		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return Colliders ().Where (c => {
				Vector3 min, max;
				c.GetBox (out min, out max);
				Vector3 nearest = new Vector3 (Mathf.Clamp (position.x, min.x, max.x), Mathf.Clamp (position.y, min.y, max.y), Mathf.Clamp (position.z, min.z, max.z));
				return (nearest - position).sqrMagnitude <= radius * radius;
			}).ToArray ();
		}
	}
}
