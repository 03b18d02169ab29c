// Stands in for the EasyTouch Controls package's ETCJoystick: the on-screen movement joystick,
// here only its switches (nothing reads it to move the player).
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
	/// <summary>
	/// If the joystick takes input
	/// </summary>
	public bool activated = true;
}
