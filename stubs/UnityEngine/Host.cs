// The host's side of the engine stand-in, for the example and the tests: runs frames, gives input,
// registers prefabs and unloads the scene, as the Unity player does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Every object of the scene, in the order made.
		/// </summary>
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		private static readonly List<GameObject> assets = new List<GameObject> ();
		private static HashSet<KeyCode> keysPressed = new HashSet<KeyCode> ();

		/// <summary>
		/// Runs one frame: Start for scripts that have not started, FixedUpdate, Update, the
		/// animators, LateUpdate, then the destroys that are due.
		/// </summary>
		public static void Step (float deltaTime)
		{
			Time.unscaledDeltaTime = deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.keysDown = keysPressed;
			keysPressed = new HashSet<KeyCode> ();

			foreach (MonoBehaviour script in Running<MonoBehaviour> ())
				if (!script.started && Runs (script)) {
					script.started = true;
					script.Call ("Start");
				}
			foreach (MonoBehaviour script in Running<MonoBehaviour> ())
				if (script.started && Runs (script))
					script.Call ("FixedUpdate");
			foreach (MonoBehaviour script in Running<MonoBehaviour> ())
				if (script.started && Runs (script))
					script.Call ("Update");
			foreach (Animator animator in Running<Animator> ())
				if (Runs (animator))
					animator.Advance (Time.deltaTime);
			foreach (MonoBehaviour script in Running<MonoBehaviour> ())
				if (script.started && Runs (script))
					script.Call ("LateUpdate");

			foreach (KeyValuePair<Object, float> due in destroys.Where (d => d.Value <= Time.time).ToArray ()) {
				destroys.Remove (due);
				Object.DestroyNow (due.Key);
			}
			Input.keysDown = new HashSet<KeyCode> ();
		}

		private static T[] Running<T> () where T : Behaviour
		{
			return objects.Where (go => go.live).SelectMany (go => go.components.OfType<T> ()).ToArray ();
		}

		private static bool Runs (Behaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.live;
		}

		/// <summary>
		/// The key goes down in the next frame.
		/// </summary>
		public static void PressKey (KeyCode key)
		{
			keysPressed.Add (key);
		}

		/// <summary>
		/// The fingers down from the next frame on, until set again; a finger left out has lifted.
		/// </summary>
		public static void SetTouches (params Touch[] touches)
		{
			Input.touches = touches;
		}

		public static void SetScreenSize (int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>
		/// Takes a root object out of the scene as a prefab asset, loaded by Resources.Load(path)
		/// when a path is given. Build it inactive: it becomes an active asset without waking.
		/// </summary>
		public static void RegisterPrefab (GameObject prefab, string path = null)
		{
			foreach (GameObject go in Tree (prefab)) {
				go.isAsset = true;
				objects.Remove (go);
			}
			prefab.Refresh ();
			prefab.SetActive (true);
			assets.Add (prefab);
			if (path != null)
				Resources.prefabs [path] = prefab;
		}

		private static IEnumerable<GameObject> Tree (GameObject root)
		{
			return new[] { root }.Concat (root.transform.children.SelectMany (child => Tree (child.gameObject)));
		}

		/// <summary>
		/// Destroys every object of the scene and every prefab, and puts input, time scale and
		/// what the application was asked back as at the start.
		/// </summary>
		public static void UnloadScene ()
		{
			foreach (GameObject go in objects.Where (go => go.transform.parent == null).ToArray ())
				go.DestroyNow ();
			foreach (GameObject prefab in assets)
				prefab.DestroyNow ();
			assets.Clear ();
			objects.Clear ();
			destroys.Clear ();
			Resources.prefabs.Clear ();
			Input.touches = new Touch[0];
			keysPressed.Clear ();
			Time.timeScale = 1f;
			Application.loadedLevelName = null;
			Application.openedURL = null;
		}
	}
}
