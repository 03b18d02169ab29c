/*
 * Shovel version: Awake sets the grade and IDs 11 to 15 from the object name, and OnEnable replays
 * the hit animation. GetToolProperties boosts only Dirt-category blocks, which include Grass,
 * Snow, Sand and Sandstone.
 */
using UnityEngine;

public class ShovelTool : MonoBehaviour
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
		GetComponent<Animator> ().Play ("ShovelHit", 0, 0.9f);
	}

	void Awake ()
	{		
		switch (gameObject.name) {
		case "WoodShovel":
			toolGrade = (float)TOOLGRADE.Wood;
			toolID = 11;
			break;
		case "StoneShovel":
			toolGrade = (float)TOOLGRADE.Stone;
			toolID = 12;
			break;
		case "IronShovel":
			toolGrade = (float)TOOLGRADE.Iron;
			toolID = 13;
			break;
		case "GoldShovel":
			toolGrade = (float)TOOLGRADE.Gold;
			toolID = 14;
			break;
		case "DiamondShovel":
			toolGrade = (float)TOOLGRADE.Diamond;
			toolID = 15;
			break;
		}
	}

	public float GetToolProperties (int block)
	{
		// A value outside 0 to 4 matches no case and returns whatever durMultiplier held from the
		// last call, 0 before the first.
		switch (block) {
		case (int)BlockTypes.BLOCKTYPE.Unidentified:
		case (int)BlockTypes.BLOCKTYPE.Stone:
		case (int)BlockTypes.BLOCKTYPE.Wood:	
		case (int)BlockTypes.BLOCKTYPE.Plant:
			durMultiplier = 1;
			break;
		case (int)BlockTypes.BLOCKTYPE.Dirt:
			// A Gold shovel on sand gives 2*8/8+1 = 3.
			durMultiplier = 2 * toolGrade / (float)TOOLGRADE.Gold + 1;
			break;
		}
		return durMultiplier;
	}
}
