// Stands in for the Unity engine's UI Image: a UI element that is shown while enabled (nothing is drawn).
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
	}
}
