// Stands in for the EasyTouch package's Gesture: what an EasyTouch event tells about the finger.
using UnityEngine;

public class Gesture
{
	/// <summary>
	/// The finger's id
	/// </summary>
	public int fingerIndex;
	/// <summary>
	/// The UI element under the finger, null on the world
	/// </summary>
	public GameObject pickedUIElement;
}
