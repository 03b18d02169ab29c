using UnityEngine;

/// <summary>
/// The scene's loading screen, reached through LoadingScreen.Loading; loads levels by name.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
	/// <summary>
	/// The loading screen of the current scene
	/// </summary>
	public static LoadingScreen Loading;

	void Awake ()
	{
		Loading = this;
	}

	/// <summary>
	/// Loads the named level
	/// </summary>
	public void LoadLevel (string level)
	{
		Application.LoadLevel (level);
	}
}
