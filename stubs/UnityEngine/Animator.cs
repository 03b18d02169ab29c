// Stands in for the Unity engine's Animator and AnimatorStateInfo: parameters and one layer of states, each clip 1 s long.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		private readonly string state;

		/// <summary>
		/// Clip lengths played in the state; it keeps growing while the state loops.
		/// </summary>
		public readonly float normalizedTime;

		internal AnimatorStateInfo (string state, float normalizedTime)
		{
			this.state = state;
			this.normalizedTime = normalizedTime;
		}

		public bool IsName (string name)
		{
			return state == name;
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// The controller, given by the scene: parameter name to the state it runs. While a bool
		/// holds, the animator is in its state; a trigger runs its state once; otherwise it goes
		/// back to "Idle".
		/// </summary>
		public Dictionary<string, string> controller = new Dictionary<string, string> ();
		private Dictionary<int, bool> bools = new Dictionary<int, bool> ();
		private HashSet<int> triggers = new HashSet<int> ();
		private string state = "Idle";
		private float time;
		private bool once;

		public static int StringToHash (string name)
		{
			int hash = unchecked((int)2166136261);
			foreach (char c in name)
				hash = unchecked((hash ^ c) * 16777619);
			return hash;
		}

		public void SetBool (int id, bool value)
		{
			bools [id] = value;
		}

		public bool GetBool (int id)
		{
			bool value;
			return bools.TryGetValue (id, out value) && value;
		}

		public void SetTrigger (int id)
		{
			triggers.Add (id);
		}

		/// <summary>
		/// Runs the state once, from the normalized time given.
		/// </summary>
		public void Play (string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			time = normalizedTime;
			once = true;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo (state, time);
		}

		/// <summary>
		/// One frame of the controller: a trigger's state runs once to its end, then the state of a
		/// bool that holds, else "Idle"; a state entered starts at 0, the current one runs on.
		/// </summary>
		internal void Advance (float deltaTime)
		{
			string next = null;
			foreach (KeyValuePair<string, string> entry in controller)
				if (next == null && triggers.Contains (StringToHash (entry.Key)))
					next = entry.Value;
			triggers.Clear ();
			if (next != null) {
				Play (next, 0, 0f);
				return;
			}
			time += deltaTime;
			if (once && time < 1f)
				return;
			foreach (KeyValuePair<string, string> entry in controller)
				if (next == null && GetBool (StringToHash (entry.Key)))
					next = entry.Value;
			once = false;
			if (next == null)
				next = "Idle";
			if (next != state) {
				state = next;
				time = 0f;
			}
		}

		/// <summary>
		/// An animator that goes inactive starts again from its defaults.
		/// </summary>
		internal override void Deactivate ()
		{
			bools.Clear ();
			triggers.Clear ();
			state = "Idle";
			time = 0f;
			once = false;
		}

		internal override Component Clone ()
		{
			Animator copy = (Animator)base.Clone ();
			copy.controller = new Dictionary<string, string> (controller);
			copy.bools = new Dictionary<int, bool> (bools);
			copy.triggers = new HashSet<int> (triggers);
			return copy;
		}
	}
}
