// Stands in for the Unity engine's Resources: the prefabs the host registered, and the files under Resources/ in the output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		/// <summary>
		/// A registered prefab; else Resources/path.json as the data asset whose class its "type"
		/// names, .wav as a blank clip of 1 s or .png as a blank texture, named after the file; else null.
		/// </summary>
		public static Object Load (string path)
		{
			GameObject prefab;
			if (prefabs.TryGetValue (path, out prefab))
				return prefab;
			Object asset;
			if (loaded.TryGetValue (path, out asset))
				return asset;
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (File.Exists (file + ".json")) {
				string json = File.ReadAllText (file + ".json");
				Type type = typeof (Resources).Assembly.GetType ((string)JsonNode.Parse (json) ["type"], true);
				asset = (Object)JsonSerializer.Deserialize (json, type, new JsonSerializerOptions { IncludeFields = true });
			} else if (File.Exists (file + ".wav"))
				asset = new AudioClip { length = 1f };
			else if (File.Exists (file + ".png"))
				asset = new Texture2D ();
			else
				return null;
			asset.name = Path.GetFileName (path);
			loaded [path] = asset;
			return asset;
		}
	}
}
