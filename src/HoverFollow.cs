/*
 * Bobs the object 0.05 units up and down forever with iTween and turns it each frame toward the
 * main camera.
 */
using UnityEngine;

public class HoverFollow : MonoBehaviour {
	
	Transform mainCamTrans;
	
	#region Methods
	
	void Start()
	{
		mainCamTrans = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform> ();
		iTween.MoveBy(gameObject, iTween.Hash("y", .05f, "easeType", "easeInOutExpo", "loopType", "pingPong", "space", Space.World));		
	}
	
	void Update()
	{
		transform.LookAt(mainCamTrans);
	}
	
	#endregion
}
