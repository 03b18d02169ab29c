// Stands in for the Energy Bar Toolkit package's EnergyBarFollowObject: the camera a bar following
// an object is drawn for (nothing draws it).
using UnityEngine;

namespace EnergyBarToolkit
{
	public class EnergyBarFollowObject : MonoBehaviour
	{
		public Camera renderCamera;
	}
}
