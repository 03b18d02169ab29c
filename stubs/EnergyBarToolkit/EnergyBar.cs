// Stands in for the Energy Bar Toolkit package's EnergyBar: the values a bar shows (nothing draws it).
using UnityEngine;

namespace EnergyBarToolkit
{
	public class EnergyBar : MonoBehaviour
	{
		public int valueMax;
		public int valueCurrent;
	}
}
