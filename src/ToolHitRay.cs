/*
 * Makes one hit each time the object is enabled, casting a camera ray through a point jittered
 * around the screen centre. The object's tag scales the reach and damage. Enemies take random
 * damage, and any collider hit receives OnHit.
 */
using UnityEngine;

public class ToolHitRay : MonoBehaviour
{
	public int minDamage;
	public int maxDamage;
	private Camera mainCamera;
	private float distanceMulti;
	private float damageMulti;
	// Randomness
	private int spread = 20;

	// Use this for initialization
	void Awake ()
	{
		mainCamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();

		// A tag not listed here leaves both multipliers at 0.
		if (this.gameObject.tag == "Hand") {
			distanceMulti = 1.9f;
			damageMulti = 1.0f;
		}

		if (this.gameObject.tag == "Pickaxe Tool") {
			distanceMulti = 3f;
			damageMulti = 0.6f;
		}

		if (this.gameObject.tag == "Axe Tool") {
			distanceMulti = 3f;
			damageMulti = 1.1f;
		}

		if (this.gameObject.tag == "Shovel Tool") {
			distanceMulti = 5f;
			damageMulti = 0.8f;
		}

		if (this.gameObject.tag == "Sword Tool") {
			distanceMulti = 6f;
			damageMulti = 1.5f;
		}

	}

	void OnEnable ()
	{
		// Int Range excludes its upper bound, so the aim shifts by -20 to 19 pixels on each axis.
		int randomX = Random.Range (-spread, spread);
		int randomY = Random.Range (-spread, spread);

		RaycastHit hit;
		Ray ray = mainCamera.ScreenPointToRay (new Vector3 (Screen.width / 2 - randomX, Screen.height / 2 - randomY, 0));

		if (Physics.Raycast (ray, out hit, 1 * distanceMulti)) {
			if (hit.collider.tag == "Enemy") {
				// Float Range includes both ends and the cast truncates: minDamage 2 and maxDamage
				// 4 on an axe give 2.2 to 4.4, so 2 to 4.
				hit.collider.GetComponent<Killable> ().TakeDamage ((int)Random.Range (minDamage * damageMulti, maxDamage * damageMulti));
			}

			DamagePackage damagePackage = new DamagePackage ();
			damagePackage.Damage = 50;
			damagePackage.Normal = hit.normal;
			damagePackage.Direction = ray.direction * 2;
			damagePackage.Position = hit.point;
			damagePackage.ID = string.Empty;
			damagePackage.Team = string.Empty;

			// Sends the message (int)distanceMulti times: 1 for Hand, 3 for pickaxe and axe, 5 for
			// shovel and 6 for sword.
			for (int i = 0; i < (int)distanceMulti; i++) {
				hit.collider.SendMessage ("OnHit", damagePackage, SendMessageOptions.DontRequireReceiver);
			}


		}
	}
}
