/*
 * Sets up an axe from its object name and speeds its work on Wood-category blocks. Awake caches
 * the shared attack display and copies minDamage from the ToolHitRay on the same object. OnEnable,
 * which Unity calls after Awake, sets the grade and ID and shows that damage. GetToolProperties
 * turns the grade into a multiplier.
 */
using UnityEngine;

public class AxeTool : MonoBehaviour
{
	private float durMultiplier;
	private int blockType;
	private float toolGrade;
	public int toolID;
	/// <summary>
	/// Static, so all axes share the one lookup made by the first Awake.
	/// </summary>
	private static UpdateAttack attackUpdate;

	private int minDamage;

	private enum TOOLGRADE
	{
		Wood = 1,
		Stone,
		Iron = 4,
		Gold = 8,
		Diamond = 64
	};

	// Use this for initialization
	void Awake ()
	{
		if (attackUpdate == null) {
			attackUpdate = GameObject.Find ("AttackIcon").GetComponent<UpdateAttack> ();
		}

		minDamage = GetComponent<ToolHitRay> ().minDamage;
	}
	
	void OnEnable ()
	{
		switch (gameObject.name) {
		case "WoodAxe":
			toolGrade = (float)TOOLGRADE.Wood;
			toolID = 6;
			attackUpdate.newAttack = minDamage;
			break;
		case "StoneAxe":
			toolGrade = (float)TOOLGRADE.Stone;
			toolID = 7;
			attackUpdate.newAttack = minDamage;
			break;
		case "IronAxe":
			toolGrade = (float)TOOLGRADE.Iron;
			toolID = 8;
			attackUpdate.newAttack = minDamage;
			break;
		case "GoldAxe":
			toolGrade = (float)TOOLGRADE.Gold;
			toolID = 9;
			attackUpdate.newAttack = minDamage;
			break;
		case "DiamondAxe":
			toolGrade = (float)TOOLGRADE.Diamond;
			toolID = 10;
			attackUpdate.newAttack = minDamage;
			break;

		}
	}

	public float GetToolProperties (int block)
	{
		switch (block) {
		case (int)BlockTypes.BLOCKTYPE.Unidentified:
		case (int)BlockTypes.BLOCKTYPE.Dirt:
		case (int)BlockTypes.BLOCKTYPE.Stone:	
		case (int)BlockTypes.BLOCKTYPE.Plant:
			durMultiplier = 1;
			break;
		case (int)BlockTypes.BLOCKTYPE.Wood:
			// Grades 1, 2, 4, 8 and 64 give 1.25, 1.5, 2, 3 and 17; Iron, for example, is 2*4/8+1.
			durMultiplier = 2 * toolGrade / (float)TOOLGRADE.Gold + 1;
			break;
		}
		return durMultiplier;
	}
}
