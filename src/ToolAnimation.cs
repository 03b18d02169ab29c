using UnityEngine;

public class ToolAnimation : MonoBehaviour {
	private static ToolAnimation _instance;
	
	/// <summary>
	/// Sets up a singleton instance.
	/// </summary>
	/// <value>The instance.</value>
	public static ToolAnimation instance {
		get{
			// Each read searches the scene again, so the current tool is found after a tool swap,
			// but the result is null when none is active.
			_instance = FindObjectOfType<ToolAnimation>();
			return _instance;
		}
	}

	/// <summary>
	/// The builder
	/// </summary>
	private Builder builder;
	/// <summary>
	/// The tool animator
	/// </summary>
	public Animator toolAnim;
	/// <summary>
	/// The hitting hash.
	/// </summary>
	public int hittingHash = Animator.StringToHash ("Hitting");
	public int shootingHash = Animator.StringToHash ("Shot");
	public int reloadHash = Animator.StringToHash ("Reload");
	public bool reloading = false;
	/// <summary>
	/// The tool hashes.
	/// </summary>
	public int pickaxeTool = Animator.StringToHash ("PickaxeTool");
	public int axeTool = Animator.StringToHash ("AxeTool");
	public int shovelTool = Animator.StringToHash ("ShovelTool");
	public int swordTool = Animator.StringToHash ("SwordTool");
	public int handTool = Animator.StringToHash ("HandTool");
	public int resetHittingHash = Animator.StringToHash ("ResetHitting");
	/// <summary>
	/// The hit once hash.
	/// </summary>
	private int hitOnceHash = Animator.StringToHash ("HitOnce");
	/// <summary>
	/// Hit once boolean variable
	/// </summary>
	private bool hitOnce = true;
	/// <summary>
	/// Tool animation animationCount variable
	/// </summary>
	public int animationCount = 0;
	/// <summary>
	/// Tool animation animationCountOffset variable
	/// </summary>
	public int animationCountOffset = 0;
	/// <summary>
	/// The tag of the used GameObject tag
	/// </summary>
	public string gameObjectTag;
	/// <summary>
	/// The ammo manager
	/// </summary>
	private AmmoManager ammoMngr;
	/// <summary>
	/// The pistol reload clip.
	/// </summary>
	private AudioClip pistolReloadClip;
	/// <summary>
	/// The AK reload clip.
	/// </summary>
	private AudioClip AKReloadClip;
	/// <summary>
	/// The S. M. G reload clip.
	/// </summary>
	private AudioClip SMGReloadClip;
	/// <summary>
	/// The shotgun reload clip.
	/// </summary>
	private AudioClip shotgunReloadClip;
	/// <summary>
	/// The audios.
	/// </summary>
	private AudioSource[] audios;

	// Use this for initialization
	void Start () {
		this.gameObjectTag = this.gameObject.tag;
		this.audios = this.GetComponents<AudioSource> ();
		toolAnim = GetComponent<Animator>();
		builder = GameObject.Find ("Player").GetComponent<Builder>();
		this.ammoMngr = this.gameObject.GetComponent<AmmoManager> ();

		this.pistolReloadClip = Resources.Load ("Sounds/weapons/pistol/pistol_reload") as AudioClip;
		this.AKReloadClip = Resources.Load ("Sounds/weapons/ak47 m4a1/ak47_reload") as AudioClip;
		this.SMGReloadClip = Resources.Load ("Sounds/weapons/smg/smg_reload") as AudioClip;
		this.shotgunReloadClip = Resources.Load ("Sounds/weapons/shotgun/shotgun_reload") as AudioClip;
	}

	/// <summary>
	/// Sets the animation offset to resolve the longTap issue
	/// </summary>
	public void SetAnimationOffset () {
		// Stores the loops already played so that animationCount starts again from zero.
		this.animationCountOffset = (int)this.toolAnim.GetCurrentAnimatorStateInfo (0).normalizedTime;
	}

	void FixedUpdate () {
		//Find current hit animation
		if (gameObjectTag != "Gun Tool" && toolAnim.GetBool (hittingHash) == true) {
			if (toolAnim.GetCurrentAnimatorStateInfo (0).IsName ("HandHit") || toolAnim.GetCurrentAnimatorStateInfo (0).IsName ("PickaxeHit") || 
				toolAnim.GetCurrentAnimatorStateInfo (0).IsName ("AxeHit") || toolAnim.GetCurrentAnimatorStateInfo (0).IsName ("ShovelHit") || 
				toolAnim.GetCurrentAnimatorStateInfo (0).IsName ("SwordHit")) {
				// Counts only loops after the stored offset, and only while a hit state is
				// playing.
				animationCount = (int)toolAnim.GetCurrentAnimatorStateInfo (0).normalizedTime - animationCountOffset;
			}
		}

		if (builder.playAnimation) {
			PlayAnimation ();
		}

		// Either flag keeps the animation going every physics step, so PlayAnimation may run twice
		// in one step.
		if (builder.attacking || builder.longTapStarted) {
			PlayAnimation ();
		}

		//Resetting the Hitting/Shooting to false after stopping the animation
		if (gameObjectTag != "Gun Tool" && builder.attacking == false && builder.playAnimation == false && toolAnim.GetBool (hittingHash) == true) {
			StopToolAnimation();
		} 
		if (gameObjectTag == "Gun Tool" && builder.attacking == false && builder.playAnimation == false && toolAnim.GetBool (shootingHash) == true) {
			StopToolAnimation();
		}
	}

	void Update() {
		if (this.ammoMngr != null) {
			//To reload, the amount of ammo in the total should be greater than 0
			//And it should not be already reloading
			//If the amount of ammo in the magazine is lower than the maximum avalaible magazine Ammo
			//And the magazine ammo is not equal to the total ammo
			//Then reload
			if (this.gameObjectTag == "Gun Tool" && this.ammoMngr.totalAmmo > 0 && builder.initiateReload == true && builder.reloading == false && this.ammoMngr.magazineAmmo < this.ammoMngr.MaxMagazineAmmo && this.ammoMngr.magazineAmmo != this.ammoMngr.totalAmmo) 
				if (toolAnim.GetCurrentAnimatorStateInfo (0).IsName ("Idle")) {
					PlayGunReloadAnimation ();
					return;
				}
			//Reloading when the total ammo is greater than 0 && and it is atacking
			//And the magazine ammo is equal to 0 and the total ammo is > 0
			if (this.gameObjectTag == "Gun Tool" && this.ammoMngr.totalAmmo > 0 && builder.attacking == true && builder.reloading == false && this.ammoMngr.magazineAmmo == 0 && this.ammoMngr.totalAmmo > 0) 
				if (toolAnim.GetCurrentAnimatorStateInfo (0).IsName ("Idle")) {
					PlayGunReloadAnimation ();
					return;
				}

			//If the ammo is not within the conditions then we dont need to reload
			builder.initiateReload = false;
		}
	}

	/// <summary>
	/// Play animations
	/// </summary>
	public void PlayAnimation () {
		if (gameObjectTag == "Hand") {
			PlayHandToolAnimation ();
		}
		if (gameObjectTag == "Pickaxe Tool") {
			PlayPickaxeToolAnimation ();
		}
		if (gameObjectTag == "Axe Tool") {
			PlayAxeToolAnimation ();
		}
		if (gameObjectTag == "Shovel Tool") {
			PlayShovelToolAnimation ();
		}
		if (gameObjectTag == "Sword Tool") {
			PlaySwordToolAnimation ();
		}
		if (this.ammoMngr != null)
			if (gameObjectTag == "Gun Tool" && this.ammoMngr.totalAmmo > 0) {
				PlayGunToolAnimation ();
			}
	}

	/// <summary>
	/// Play Pickaxe Tool Animation
	/// </summary>
	public void PlayPickaxeToolAnimation () {
		//Hits continuously while there is a block under which will hit
		if (builder.GetCursor (true).HasValue || builder.attacking) {
			toolAnim.SetBool (hittingHash, true);
			toolAnim.SetBool (pickaxeTool, true);
		} 
		//Hits once and cannot continuously hit when there is no block under
		else if (hitOnce) {
			toolAnim.SetTrigger (hitOnceHash);
			hitOnce = false;
		}
	}
	/// <summary>
	/// Play Axe Tool Animation
	/// </summary>
	public void PlayAxeToolAnimation () {
		//Hits continuously while there is a block under which will hit
		if (builder.GetCursor (true).HasValue || builder.attacking) {
			toolAnim.SetBool (hittingHash, true);
			toolAnim.SetBool (axeTool, true);
		} 
		//Hits once and cannot continuously hit when there is no block under
		else if (hitOnce) {
			toolAnim.SetTrigger (hitOnceHash);
			hitOnce = false;
		}
	}
	/// <summary>
	/// Play Shovel Tool Animation
	/// </summary>
	public void PlayShovelToolAnimation () {
		//Hits continuously while there is a block under which will hit
		if (builder.GetCursor (true).HasValue || builder.attacking) {
			toolAnim.SetBool (hittingHash, true);
			toolAnim.SetBool (shovelTool, true);
		} 
		//Hits once and cannot continuously hit when there is no block under
		else if (hitOnce) {
			toolAnim.SetTrigger (hitOnceHash);
			hitOnce = false;
		}
	}
	/// <summary>
	/// Play Sword Tool Animation
	/// </summary>
	public void PlaySwordToolAnimation () {
		//Hits continuously while there is a block under which will hit
		if (builder.GetCursor (true).HasValue || builder.attacking) {
			toolAnim.SetBool (hittingHash, true);
			toolAnim.SetBool (swordTool, true);
		} 
		//Hits once and cannot continuously hit when there is no block under
		else if (hitOnce) {
			toolAnim.SetTrigger (hitOnceHash);
			hitOnce = false;
		}
	}
	/// <summary>
	/// Play Hand Tool Animation
	/// </summary>
	public void PlayHandToolAnimation () {
		//Hits continuously while there is a block under which will hit
		if (builder.GetCursor (true).HasValue || builder.attacking) {
			toolAnim.SetBool (hittingHash, true);
			toolAnim.SetBool (handTool, true);
		} 
		//Hits once and cannot continuously hit when there is no block under
		else if (hitOnce) {
			toolAnim.SetTrigger (hitOnceHash);
			hitOnce = false;
		}
	}

	public void StopToolAnimation () {
		if (gameObjectTag != "Gun Tool") {
			hitOnce = true;
			toolAnim.SetBool (hittingHash, false);
			toolAnim.SetBool (resetHittingHash, false);
			animationCount = 0;
			animationCountOffset = 0;
		} else if (gameObjectTag == "Gun Tool") {
			toolAnim.SetBool (shootingHash, false);
		}
	}

	/// <summary>
	/// Play Gun animation
	/// </summary>
	public void PlayGunToolAnimation () {
		//Shoots continuously while there is a block under or while attacking
		if (builder.GetCursor (true).HasValue || builder.attacking) {
			toolAnim.SetBool (shootingHash, true);
		} 
	}
	public void PlayGunReloadAnimation () {
		//Play the sound based on the Gun that is used
		if (this.ammoMngr.gunID == 88) {
			foreach (AudioSource audio in this.audios) {
				// The clip goes to the first audio source that is free; if all are busy no sound
				// plays.
				if (!audio.isPlaying) { 
					audio.clip = this.pistolReloadClip;
					audio.Play ();
					break;
				}
			}
		}

		if (this.ammoMngr.gunID == 89) {
			foreach (AudioSource audio in this.audios) {
				if (!audio.isPlaying) { 
					audio.clip = this.AKReloadClip;
					audio.Play ();
					break;
				}
			}
		}

		if (this.ammoMngr.gunID == 91) {
			foreach (AudioSource audio in this.audios) {
				if (!audio.isPlaying) { 
					audio.clip = this.SMGReloadClip;
					audio.Play ();
					break;
				}
			}
		}

		if (this.ammoMngr.gunID == 93) {
			foreach (AudioSource audio in this.audios) {
				if (!audio.isPlaying) { 
					audio.clip = this.shotgunReloadClip;
					audio.Play ();
					break;
				}
			}
		}

		this.toolAnim.SetTrigger (reloadHash);
		this.builder.initiateReload = false;
		// While Builder.reloading is set no new reload can start; AmmoManager clears it at the
		// reload's end.
		this.builder.reloading = true;
	}
}
