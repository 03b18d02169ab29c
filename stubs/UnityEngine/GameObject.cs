// Stands in for the Unity engine's GameObject: the scene object, its activity, components, messages and lookups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		/// <summary>
		/// A prefab asset: out of the scene, never updated or found.
		/// </summary>
		internal bool isAsset;
		/// <summary>
		/// Whether the components were last told the object is active.
		/// </summary>
		internal bool live;
		private bool active = true;
		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Host.objects.Add (this);
			live = true;
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && !isAsset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			active = value;
			Refresh ();
		}

		/// <summary>
		/// Wakes or disables the components of this object and its children whose activity changed.
		/// </summary>
		internal void Refresh ()
		{
			bool now = activeInHierarchy;
			if (now != live) {
				live = now;
				foreach (Component c in components.ToArray ()) {
					if (live != now)
						break;
					if (now)
						c.Activate ();
					else
						c.Deactivate ();
				}
			}
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Refresh ();
		}

		public T AddComponent<T> () where T : Component
		{
			T c = Activator.CreateInstance<T> ();
			c.gameObject = this;
			components.Add (c);
			if (live)
				c.Activate ();
			return c;
		}

		internal void RemoveComponent (Component c)
		{
			c.Deactivate ();
			if (c is Behaviour && ((Behaviour)c).awoken)
				c.Call ("OnDestroy");
			c.destroyed = true;
			components.Remove (c);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public T GetComponentInChildren<T> ()
		{
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// The components of this object and its children, depth first, on active objects only.
		/// </summary>
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> ();
			if (activeInHierarchy) {
				found.AddRange (components.OfType<T> ());
				foreach (Transform child in transform.children)
					found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
			}
			return found.ToArray ();
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName, null, options);
		}

		public void SendMessage (string methodName, object value)
		{
			SendMessage (methodName, value, SendMessageOptions.RequireReceiver);
		}

		/// <summary>
		/// Calls the named method, private ones too, on every MonoBehaviour of this object.
		/// </summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray ())
				received |= c.Call (methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			return Host.objects.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Host.objects.FirstOrDefault (go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}

		internal void DestroyNow ()
		{
			if (destroyed)
				return;
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.DestroyNow ();
			foreach (Component c in components.ToArray ())
				c.Deactivate ();
			foreach (Component c in components.ToArray ())
				if (c is Behaviour && ((Behaviour)c).awoken)
					c.Call ("OnDestroy");
			foreach (Component c in components)
				c.destroyed = true;
			destroyed = true;
			live = false;
			Host.objects.Remove (this);
			if (transform.parent != null)
				transform.parent.children.Remove (transform);
		}

		/// <summary>
		/// Copies this object, its components and children into the scene, then wakes the copy.
		/// </summary>
		internal GameObject Clone (Vector3? position, Quaternion? rotation)
		{
			GameObject copy = CloneTree ();
			copy.name = name + "(Clone)";
			if (position.HasValue)
				copy.transform.position = position.Value;
			if (rotation.HasValue)
				copy.transform.rotation = rotation.Value;
			copy.Refresh ();
			return copy;
		}

		private GameObject CloneTree ()
		{
			GameObject copy = new GameObject (name);
			// Kept inactive until the whole copy is built, so nothing wakes early.
			copy.live = false;
			copy.active = false;
			copy.tag = tag;
			copy.layer = layer;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform)
					continue;
				Component part = c.Clone ();
				part.gameObject = copy;
				copy.components.Add (part);
			}
			foreach (Transform child in transform.children) {
				GameObject childCopy = child.gameObject.CloneTree ();
				childCopy.transform.SetParent (copy.transform, false);
			}
			copy.active = active;
			return copy;
		}
	}
}
