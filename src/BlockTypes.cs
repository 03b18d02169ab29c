/*
 * Maps a block name to one of five broad BLOCKTYPE categories, which the tools' GetToolProperties
 * methods read as an int to choose a multiplier. Matching is exact and case-sensitive, so "Gold
 * Ore" with a space matches, while "gold ore" or "GoldOre" falls to the default.
 */
using System;
using UnityEngine;

[Serializable]
public class BlockTypes : MonoBehaviour
{
	/// <summary>
	/// Values run 0 to 4 in this order, and the tool classes compare them as ints, so reordering
	/// changes which tool speeds up which block.
	/// </summary>
	public enum BLOCKTYPE
	{
		Unidentified,
		Dirt,
		Stone,
		Wood,
		Plant
	};

	/// <summary>
	/// Shared static instance, so callers can reach GetBlockType through BlockTypes.Blocks.
	/// </summary>
	public static BlockTypes Blocks = new BlockTypes ();
	
	public int GetBlockType (string blockName)
	{
		switch (blockName) {
		case "Dirt":
			return (int)BlockTypes.BLOCKTYPE.Dirt;

		case "Grass":
			return (int)BlockTypes.BLOCKTYPE.Dirt;

		case "Snow":
			return (int)BlockTypes.BLOCKTYPE.Dirt;

		case "Sand":
			return (int)BlockTypes.BLOCKTYPE.Dirt;

		case "Stone":
			return (int)BlockTypes.BLOCKTYPE.Stone;

		case "Coal":
			return (int)BlockTypes.BLOCKTYPE.Stone;

		case "Gold Ore":
			return (int)BlockTypes.BLOCKTYPE.Stone;

		case "Iron Ore":
			return (int)BlockTypes.BLOCKTYPE.Stone;
			
		case "Diamond Ore":
			return (int)BlockTypes.BLOCKTYPE.Stone;

		// Cactus counts as Wood, so axes speed it up, as they do Pumpkin, Torch and Lamp further
		// down.
		case "Cactus":
			return (int)BlockTypes.BLOCKTYPE.Wood;

		case "Wood":
			return (int)BlockTypes.BLOCKTYPE.Wood;

		case "Leaves":
			return (int)BlockTypes.BLOCKTYPE.Plant;

		case "GrassPlant":
			return (int)BlockTypes.BLOCKTYPE.Plant;

		case "Flower":
			return (int)BlockTypes.BLOCKTYPE.Plant;

		case "Fungus":
			return (int)BlockTypes.BLOCKTYPE.Plant;

		case "Fire":
			return (int)BlockTypes.BLOCKTYPE.Plant;

		case "Pumpkin":
			return (int)BlockTypes.BLOCKTYPE.Wood;

		case "TNT":
			return (int)BlockTypes.BLOCKTYPE.Stone;

		case "Bricks":
			return (int)BlockTypes.BLOCKTYPE.Stone;

		case "Fireplace":
			return (int)BlockTypes.BLOCKTYPE.Stone;

		case "Lava":
			return (int)BlockTypes.BLOCKTYPE.Stone;

		case "Chest":
			return (int)BlockTypes.BLOCKTYPE.Wood;

		case "Bookshelf":
			return (int)BlockTypes.BLOCKTYPE.Wood;

		// Glass falls under Plant, which every tool here treats with multiplier 1.
		case "Glass":
			return (int)BlockTypes.BLOCKTYPE.Plant;

		case "Planks":
			return (int)BlockTypes.BLOCKTYPE.Wood;

		case "Iron Block":
			return (int)BlockTypes.BLOCKTYPE.Stone;

		case "Gold Block":
			return (int)BlockTypes.BLOCKTYPE.Stone;

		case "Diamond Block":
			return (int)BlockTypes.BLOCKTYPE.Stone;

		case "Storage":
			return (int)BlockTypes.BLOCKTYPE.Wood;

		case "Torch":
			return (int)BlockTypes.BLOCKTYPE.Wood;

		case "Lamp":
			return (int)BlockTypes.BLOCKTYPE.Wood;

		case "Sandstone":
			return (int)BlockTypes.BLOCKTYPE.Dirt;

		// null and any unlisted name both give Unidentified, 0.
		case null:
			return (int)BlockTypes.BLOCKTYPE.Unidentified;


		default:
			return (int)BlockTypes.BLOCKTYPE.Unidentified;
		
		}
	}
}
