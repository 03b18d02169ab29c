// Stands in for the Unity engine's Time, Input, Touch, KeyCode, Screen and Application.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Scales deltaTime and game time; 1 is real time.
		/// </summary>
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	/// <summary>
	/// A finger on the screen, with the UI element under it that the device's UI raycast finds
	/// (null on the world).
	/// </summary>
	public struct Touch
	{
		public int fingerId;
		public GameObject pickedUIElement;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		/// <summary>
		/// The fingers down in this frame.
		/// </summary>
		public static Touch[] touches { get; internal set; } = new Touch[0];

		/// <summary>
		/// True in the one frame the key went down.
		/// </summary>
		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
	}

	/// <summary>
	/// No scene is loaded and no browser opened: what was asked is kept for the host to read.
	/// </summary>
	public static class Application
	{
		public static bool isLoadingLevel {
			get { return false; }
		}

		public static string loadedLevelName { get; internal set; }

		public static string openedURL { get; internal set; }

		public static void LoadLevel (string levelName)
		{
			loadedLevelName = levelName;
		}

		public static void OpenURL (string url)
		{
			openedURL = url;
		}
	}
}
