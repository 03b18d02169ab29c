/*
 * Schedules the object's destruction 60 seconds after its Start runs.
 */
using UnityEngine;

public class ItemFade : MonoBehaviour {

	void Start() {
        Destroy(gameObject, 60);
    }

}
