/*
 * Pickaxe version of the axe logic. Awake reads the object name to set the grade and IDs 1 to 5,
 * OnEnable restarts the swing animation, and GetToolProperties raises the multiplier only for
 * Stone-category blocks.
 */
using UnityEngine;

public class PickaxeTool : MonoBehaviour
{
	private float durMultiplier;
	private int blockType;
	private float toolGrade;
	public int toolID;

	private enum TOOLGRADE
	{
		Wood = 1,
		Stone,
		Iron = 4,
		Gold = 8,
		Diamond = 64
	};


	void OnEnable ()
	{
		// Starts layer 0 at normalized time 0.9, near the clip's end, each time the object is
		// enabled.
		GetComponent<Animator> ().Play ("PickaxeHit", 0, 0.9f);
	}

	void Awake ()
	{

		switch (gameObject.name) {
		case "WoodPickaxe":
			toolGrade = (float)TOOLGRADE.Wood;
			toolID = 1;
			break;
		case "StonePickaxe":
			toolGrade = (float)TOOLGRADE.Stone;
			toolID = 2;
			break;
		case "IronPickaxe":
			toolGrade = (float)TOOLGRADE.Iron;
			toolID = 3;
			break;
		case "GoldPickaxe":
			toolGrade = (float)TOOLGRADE.Gold;
			toolID = 4;
			break;
		case "DiamondPickaxe":
			toolGrade = (float)TOOLGRADE.Diamond;
			toolID = 5;
			break;
		}
	}

	public float GetToolProperties (int block)
	{
		switch (block) {
		case (int)BlockTypes.BLOCKTYPE.Unidentified:
		case (int)BlockTypes.BLOCKTYPE.Dirt:
		case (int)BlockTypes.BLOCKTYPE.Wood:	
		case (int)BlockTypes.BLOCKTYPE.Plant:
			durMultiplier = 1;
			break;
		case (int)BlockTypes.BLOCKTYPE.Stone:
			// Gives Wood 1.25 up to Diamond 17. An unmatched object name leaves the grade at 0,
			// which gives 1.
			durMultiplier = 2 * toolGrade / (float)TOOLGRADE.Gold + 1;
			break;
		}
		return durMultiplier;
	}
}
