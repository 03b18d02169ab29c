/*
 * Shows an attack value that depends on the sword type while the sword is active, and sets it back
 * to 1 when the sword is disabled. OnEnable replays the swing animation, then uses the object name
 * to pick ID 16 to 20 and attack 2, 4, 8, 14 or 24. GetToolProperties gives 1 for every block
 * category.
 */
using UnityEngine;

public class SwordWeapon : MonoBehaviour
{
	private float durMultiplier;
	private int blockType;
	private float toolGrade;
	public int toolID;
	/// <summary>
	/// This static is separate from AxeTool's, although both look up the same AttackIcon object.
	/// </summary>
	private static UpdateAttack attackUpdate;

	// Tool Placement
	private Vector3 position;
	private Quaternion rotation;
	private Vector3 scale;


	private enum TOOLGRADE
	{
		Wood = 1,

	};
	// Use this for initialization
	void Awake ()
	{
		if (attackUpdate == null) {
			attackUpdate = GameObject.Find ("AttackIcon").GetComponent<UpdateAttack> ();
		}
	}

	void OnEnable ()
	{
		GetComponent<Animator> ().Play ("SwordHit", 0, 0.9f);

		switch (gameObject.name) {
		case "WoodSword":
			toolGrade = (float)TOOLGRADE.Wood;
			toolID = 16;
			attackUpdate.newAttack = 2;
			break;
		case "StoneSword":
			toolGrade = (float)TOOLGRADE.Wood;
			toolID = 17;
			attackUpdate.newAttack = 4;
			break;
		case "IronSword":
			toolGrade = (float)TOOLGRADE.Wood;
			toolID = 18;
			attackUpdate.newAttack = 8;
			break;
		case "GoldSword":
			toolGrade = (float)TOOLGRADE.Wood;
			toolID = 19;
			attackUpdate.newAttack = 14;
			break;
		case "DiamondSword":
			toolGrade = (float)TOOLGRADE.Wood;
			toolID = 20;
			attackUpdate.newAttack = 24;
			break;
		}
	}

	private void OnDisable ()
	{
		if (attackUpdate != null) {
			attackUpdate.newAttack = 1;
		}
	}


	public float GetToolProperties (int block)
	{
		switch (block) {
		case (int)BlockTypes.BLOCKTYPE.Unidentified:
		case (int)BlockTypes.BLOCKTYPE.Dirt:
		case (int)BlockTypes.BLOCKTYPE.Stone:
		case (int)BlockTypes.BLOCKTYPE.Wood:	
		case (int)BlockTypes.BLOCKTYPE.Plant:
			durMultiplier = 1;
			break;
	   }
		// Values outside 0 to 4 return the field's previous value, 0 before any match.
		return durMultiplier;
	}
}
