/*
 * Lets an item be collected once it has touched the ground. Each frame it scans colliders within
 * 1.2 units, and when the player is among them it tweens 1.7 up and 1.5 toward the player's back,
 * then ItemPickedUp destroys it when the tween completes.
 */
using UnityEngine;

public class PickupItemTween : MonoBehaviour {

	private GameObject player;
	private Vector3 direction;
	private bool availableToPickUp;
	Collider[] colliders;

	private void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	private void ItemPickedUp()
	{
		Destroy(gameObject);
	}
	
	private void Update()
	{
		colliders = Physics.OverlapSphere(transform.position, 1.2f);
		foreach (Collider c in colliders) {
		    if (c.gameObject == player && availableToPickUp) {
		        direction = -player.transform.forward;
				iTween.MoveBy(gameObject, iTween.Hash("x", direction.x * 1.5, "y", 1.7, "z", direction.z * 1.5, "space", Space.World, "easeType", "easeInExpo", "oncomplete", "ItemPickedUp"));
			}
		    else if (c.gameObject.tag == "Ground" && !availableToPickUp) {
		        availableToPickUp = true;
			}
		}
	}
}
