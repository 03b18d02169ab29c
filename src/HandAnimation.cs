using UnityEngine;

public class HandAnimation : MonoBehaviour {

	private static HandAnimation _instance;

	/// <summary>
	/// Sets up a singleton instance.
	/// </summary>
	/// <value>The instance.</value>
	public static HandAnimation instance {
		get{
			// Each read searches the scene again, so the value is null when no HandAnimation is
			// active.
			_instance = FindObjectOfType<HandAnimation>();
			return _instance;
		}
	}

	//Variables
	/// <summary>
	/// The builder
	/// </summary>
	private Builder builder;
	/// <summary>
	/// The hand animator
	/// </summary>
	public Animator handAnim;
	/// <summary>
	/// Tool animation animationCount variable
	/// </summary>
	public int animationCount = 0;
	/// <summary>
	/// The hitting hash.
	/// </summary>
	public int hittingHash = Animator.StringToHash ("Hitting");
	/// <summary>
	/// The reset hitting hash.
	/// </summary>
	public int resetHittingHash = Animator.StringToHash ("ResetHitting");
	/// <summary>
	/// The hit once hash.
	/// </summary>
	private int hitOnceHash = Animator.StringToHash ("HitOnce");
	/// <summary>
	/// Local boolean variable
	/// </summary>
	private bool hitOnce = true;

	// Use this for initialization
	void Start () {
		handAnim = GetComponent<Animator> ();
		builder = GameObject.Find ("Player").GetComponent<Builder>();
	}

	void FixedUpdate () {
		//Find current hit animation
		if (handAnim.GetBool (hittingHash) == true) {
			if (handAnim.GetCurrentAnimatorStateInfo (0).IsName ("HandHit")) {
				// The whole part of the state's normalized time is the number of finished loops of
				// the hit clip.
				animationCount = (int)handAnim.GetCurrentAnimatorStateInfo (0).normalizedTime;
			}
		}
	}

	/// <summary>
	/// Play Hand Animation
	/// </summary>
	public void PlayHandAnimation () {

		//Hits continuously while there is a block under which will hit
		if (builder.GetCursor (true).HasValue) {
			handAnim.SetBool (hittingHash, true);
		} 
		//Hits once and cannot continuously hit when there is no block under
		else if (hitOnce) {
			handAnim.SetTrigger (hitOnceHash);
			hitOnce = false;
		}
	}

	/// <summary>
	/// Stop Hand Animation
	/// </summary>
	public void StopHandAnimation () {
		hitOnce = true;
		handAnim.SetBool (hittingHash, false);
		animationCount = 0;
	}
}
