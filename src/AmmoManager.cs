using UnityEngine;

/// <summary>
/// A gun's ammo: which gun it is, the ammo carried, the ammo in the magazine and the magazine's size.
/// </summary>
public class AmmoManager : MonoBehaviour
{
	/// <summary>
	/// The gun's item number, which picks its reload sound
	/// </summary>
	public int gunID;
	public int totalAmmo;
	public int magazineAmmo;
	public int MaxMagazineAmmo;
	/// <summary>
	/// The builder, whose reloading flag ends with the reload
	/// </summary>
	private Builder builder;
	/// <summary>
	/// The gun animator
	/// </summary>
	private Animator gunAnim;
	/// <summary>
	/// Whether the reload animation has been seen playing
	/// </summary>
	private bool reloadPlaying;

	void Start ()
	{
		builder = GameObject.Find ("Player").GetComponent<Builder> ();
		gunAnim = GetComponent<Animator> ();
	}

	/// <summary>
	/// Runs after the animators, so the state read is this frame's
	/// </summary>
	void LateUpdate ()
	{
		bool inReload = gunAnim.GetCurrentAnimatorStateInfo (0).IsName ("Reload");
		// Once the reload animation has played to its end, the magazine is filled from the total ammo
		if (builder.reloading && reloadPlaying && !inReload) {
			magazineAmmo = Mathf.Min (MaxMagazineAmmo, totalAmmo);
			builder.reloading = false;
		}
		reloadPlaying = builder.reloading && inReload;
	}
}
