/*
 * Once at start, tweens the item along the x and z of the camera's forward times 2.3, then
 * disables this component.
 */
using UnityEngine;

public class DropItem : MonoBehaviour {
	
	private GameObject mainCamera;
	private Vector3 direction;

	private void Start()
	{
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		direction = mainCamera.transform.forward;
		iTween.MoveBy(gameObject, iTween.Hash("x", direction.x * 2.3f, "z", direction.z * 2.3f, "space", Space.World));
		enabled = false;
	}
}
