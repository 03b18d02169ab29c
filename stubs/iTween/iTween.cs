// Stands in for the iTween package: Hash and MoveBy, moving an object by an amount over time.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One move of its object, added by MoveBy; it moves by deltas, so several moves on one object add up
/// </summary>
public class iTween : MonoBehaviour
{
	private Vector3 amount;
	private float time;
	private Space space;
	private string easeType;
	private bool pingPong;
	private string onComplete;
	/// <summary>
	/// Time spent in the current leg, and the part of the amount already applied (0 to 1)
	/// </summary>
	private float elapsed;
	private float applied;
	private bool backward;

	/// <summary>
	/// Makes a table of the arguments, given as name, value pairs
	/// </summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table [args [i]] = args [i + 1];
		}
		return table;
	}

	/// <summary>
	/// Moves the target by x, y and z over time seconds (1 when not given), in space (Self when not given),
	/// with easeType, loopType "pingPong" and oncomplete (a method sent to the target at the end)
	/// </summary>
	public static void MoveBy (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.amount = new Vector3 (GetFloat (args, "x", 0f), GetFloat (args, "y", 0f), GetFloat (args, "z", 0f));
		tween.time = GetFloat (args, "time", 1f);
		tween.space = args.ContainsKey ("space") ? (Space)args ["space"] : Space.Self;
		tween.easeType = args ["easeType"] as string;
		tween.pingPong = args ["loopType"] as string == "pingPong";
		tween.onComplete = args ["oncomplete"] as string;
	}

	private static float GetFloat (Hashtable args, string key, float missing)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : missing;
	}

	void Update ()
	{
		elapsed = Mathf.Min (elapsed + Time.deltaTime, time);
		float eased = Ease (time > 0f ? elapsed / time : 1f);
		// A ping-pong leg going back runs the same curve from the far end to the start.
		float part = backward ? 1f - eased : eased;
		transform.Translate (amount * (part - applied), space);
		applied = part;

		if (elapsed < time) {
			return;
		}
		if (pingPong) {
			elapsed = 0f;
			backward = !backward;
		} else {
			enabled = false;
			Destroy (this);
			if (onComplete != null) {
				gameObject.SendMessage (onComplete, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// The eased part of the move at the fraction t of its time; linear for any ease not used here
	/// </summary>
	private float Ease (float t)
	{
		if (t <= 0f || t >= 1f) {
			return Mathf.Clamp01 (t);
		}
		switch (easeType) {
		case "easeInExpo":
			return Mathf.Pow (2f, 10f * (t - 1f));
		case "easeInOutExpo":
			if (t < 0.5f) {
				return Mathf.Pow (2f, 20f * t - 10f) / 2f;
			}
			return (2f - Mathf.Pow (2f, 10f - 20f * t)) / 2f;
		default:
			return t;
		}
	}
}
