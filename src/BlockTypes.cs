using System;
using UnityEngine;

[Serializable]
public class BlockTypes : MonoBehaviour
{
	/// <summary>
	/// The values 0 to 4 are what each tool's GetToolProperties switches on, so reordering changes
	/// every speed multiplier.
	/// </summary>
	public enum BLOCKTYPE
	{
		Unidentified,
		Dirt,
		Stone,
		Wood,
		Plant
	};

	public static BlockTypes Blocks = new BlockTypes ();
	
	/// <summary>
	/// Maps a block's name to one of five categories by exact, case-sensitive match. For example,
	/// "Cactus" and "Chest" count as Wood, "Glass" as Plant and "Sandstone" as Dirt.
	/// </summary>
	public int GetBlockType (string blockName)
	{
		int rtnBlock;
		switch (blockName) {
		case "Dirt":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Dirt;
			return rtnBlock;

		case "Grass":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Dirt;
			return rtnBlock;

		case "Snow":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Dirt;
			return rtnBlock;

		case "Sand":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Dirt;
			return rtnBlock;

		case "Stone":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;

		case "Coal":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;

		case "Gold Ore":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;

		case "Iron Ore":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;
			
		case "Diamond Ore":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;

		case "Cactus":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Wood;
			return rtnBlock;

		case "Wood":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Wood;
			return rtnBlock;

		case "Leaves":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Plant;
			return rtnBlock;

		case "GrassPlant":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Plant;
			return rtnBlock;

		case "Flower":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Plant;
			return rtnBlock;

		case "Fungus":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Plant;
			return rtnBlock;

		case "Fire":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Plant;
			return rtnBlock;

		case "Pumpkin":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Wood;
			return rtnBlock;

		case "TNT":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;

		case "Bricks":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;

		case "Fireplace":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;

		case "Lava":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;

		case "Chest":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Wood;
			return rtnBlock;

		case "Bookshelf":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Wood;
			return rtnBlock;

		case "Glass":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Plant;
			return rtnBlock;

		case "Planks":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Wood;
			return rtnBlock;

		case "Iron Block":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;

		case "Gold Block":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;

		case "Diamond Block":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Stone;
			return rtnBlock;

		case "Storage":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Wood;
			return rtnBlock;

		case "Torch":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Wood;
			return rtnBlock;

		case "Lamp":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Wood;
			return rtnBlock;

		case "Sandstone":
			rtnBlock = (int)BlockTypes.BLOCKTYPE.Dirt;
			return rtnBlock;

		// Null and any unknown name both give 0 (Unidentified), which every tool breaks at
		// multiplier 1.
		case null:
			rtnBlock = 0;
			return rtnBlock;


		default:
			rtnBlock = 0;
			return rtnBlock;
		
		}
	}
}
