// Stands in for the Unity engine's Renderer, Material, Texture2D, Sprite, AudioClip and AudioSource (nothing is drawn or heard).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture2D : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		private Dictionary<string, Color> colors = new Dictionary<string, Color> ();
		private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();
		public Texture2D mainTexture;

		public Material (string name)
		{
			this.name = name;
		}

		public Material (Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			colors = new Dictionary<string, Color> (source.colors);
			offsets = new Dictionary<string, Vector2> (source.offsets);
		}

		public void SetColor (string propertyName, Color value)
		{
			colors [propertyName] = value;
		}

		public void SetTextureOffset (string propertyName, Vector2 offset)
		{
			offsets [propertyName] = offset;
		}

		public Vector2 GetTextureOffset (string propertyName)
		{
			Vector2 value;
			return offsets.TryGetValue (propertyName, out value) ? value : new Vector2 (0f, 0f);
		}
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		private bool instanced;

		public Material sharedMaterial {
			get { return sharedMaterials.FirstOrDefault (); }
			set { sharedMaterials = new Material[] { value }; }
		}

		/// <summary>
		/// The renderer's own copies of its materials, made on first use and named "name (Instance)".
		/// </summary>
		public Material[] materials {
			get {
				if (!instanced) {
					sharedMaterials = sharedMaterials.Select (m => new Material (m) { name = m.name + " (Instance)" }).ToArray ();
					instanced = true;
				}
				return sharedMaterials.ToArray ();
			}
		}

		public Material material {
			get { return materials.FirstOrDefault (); }
		}
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	/// <summary>
	/// Plays nothing aloud: a clip counts as playing for its length of game time.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		private float endTime = -1f;

		public bool isPlaying {
			get { return Time.time < endTime; }
		}

		public void Play ()
		{
			if (clip != null)
				endTime = Time.time + clip.length;
		}
	}
}
