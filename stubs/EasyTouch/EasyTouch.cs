// Stands in for the EasyTouch package's EasyTouch component: turns the fingers the engine lists
// each frame (Input.touches) into the static gesture events that Builder listens to.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gesture source placed once in the scene. TouchStart on the frame a finger goes down,
/// TouchDown on each later frame it stays down, TouchUp on the frame it is no longer listed,
/// LongTapStart once when it has been held for the long-tap time, DoubleTap when a second short
/// tap is released that went down within the double-tap time after the first one was released.
/// </summary>
public class EasyTouch : MonoBehaviour
{
	public static event Action<Gesture> On_TouchStart;
	public static event Action<Gesture> On_TouchDown;
	public static event Action<Gesture> On_TouchUp;
	public static event Action<Gesture> On_LongTapStart;
	public static event Action<Gesture> On_DoubleTap;

	/// <summary>
	/// Seconds a finger must stay down for a long tap
	/// </summary>
	private static float longTapTime = 1f;
	/// <summary>
	/// Most seconds between the release of a short tap and the press of the next one for a double tap
	/// </summary>
	private const float doubleTapTime = 0.3f;

	/// <summary>
	/// A finger that is down
	/// </summary>
	private class Finger
	{
		public float heldTime;
		public bool longTap;
		public bool secondTap;
		public GameObject pickedUIElement;
	}

	private Dictionary<int, Finger> fingers = new Dictionary<int, Finger> ();
	/// <summary>
	/// Seconds since the last short tap was released
	/// </summary>
	private float sinceTap = Mathf.Infinity;

	public static void SetLongTapTime (float time)
	{
		longTapTime = time;
	}

	void Update ()
	{
		float dt = Time.unscaledDeltaTime;
		sinceTap += dt;
		Touch[] touches = Input.touches;

		// Fingers no longer listed have lifted
		foreach (int id in new List<int> (fingers.Keys)) {
			if (Array.Exists (touches, t => t.fingerId == id))
				continue;
			Finger finger = fingers [id];
			fingers.Remove (id);
			Raise (On_TouchUp, id, finger.pickedUIElement);
			if (finger.longTap) {
				sinceTap = Mathf.Infinity;
			} else if (finger.secondTap) {
				sinceTap = Mathf.Infinity;
				Raise (On_DoubleTap, id, finger.pickedUIElement);
			} else {
				sinceTap = 0f;
			}
		}

		foreach (Touch touch in touches) {
			Finger finger;
			if (!fingers.TryGetValue (touch.fingerId, out finger)) {
				finger = new Finger ();
				finger.secondTap = sinceTap <= doubleTapTime;
				finger.pickedUIElement = touch.pickedUIElement;
				fingers [touch.fingerId] = finger;
				Raise (On_TouchStart, touch.fingerId, touch.pickedUIElement);
				continue;
			}
			finger.pickedUIElement = touch.pickedUIElement;
			finger.heldTime += dt;
			if (!finger.longTap && finger.heldTime >= longTapTime) {
				finger.longTap = true;
				Raise (On_LongTapStart, touch.fingerId, touch.pickedUIElement);
			}
			Raise (On_TouchDown, touch.fingerId, touch.pickedUIElement);
		}
	}

	private static void Raise (Action<Gesture> handler, int fingerIndex, GameObject pickedUIElement)
	{
		if (handler != null) {
			Gesture gesture = new Gesture ();
			gesture.fingerIndex = fingerIndex;
			gesture.pickedUIElement = pickedUIElement;
			handler (gesture);
		}
	}
}
