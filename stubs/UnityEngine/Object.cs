// Stands in for the Unity engine's UnityEngine.Object: names, destruction, cloning and scene lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object. A destroyed object equals null and is false in a condition.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		private string objectName = "";

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator == (Object x, Object y)
		{
			return IsNull (x) ? IsNull (y) : !IsNull (y) && ReferenceEquals (x, y);
		}

		public static bool operator != (Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool (Object obj)
		{
			return !IsNull (obj);
		}

		private static bool IsNull (Object obj)
		{
			return ReferenceEquals (obj, null) || obj.destroyed;
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Destroys the object at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		/// <summary>
		/// Destroys the object after t seconds of game time.
		/// </summary>
		public static void Destroy (Object obj, float t)
		{
			if (obj)
				Host.destroys.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		internal static void DestroyNow (Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject)
				((GameObject)obj).DestroyNow ();
			else if (obj is Component)
				((Component)obj).gameObject.RemoveComponent ((Component)obj);
			else
				obj.destroyed = true;
		}

		/// <summary>
		/// Clones a GameObject with its children and components; the clone is awake at once.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			return ((GameObject)original).Clone (null, null);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return ((GameObject)original).Clone (position, rotation);
		}

		/// <summary>
		/// The first component of the type on an active object of the scene, else null.
		/// </summary>
		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Host.objects.ToArray ()) {
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
					if (type.IsInstanceOfType (c))
						return c;
			}
			return null;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType (typeof (T));
		}

		/// <summary>
		/// Every component of the type on the active objects of the scene.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			List<T> found = new List<T> ();
			foreach (GameObject go in Host.objects.ToArray ())
				if (go.activeInHierarchy)
					found.AddRange (go.GetComponents<T> ());
			return found.ToArray ();
		}
	}

	/// <summary>
	/// Marks a private field as set by the scene.
	/// </summary>
	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
