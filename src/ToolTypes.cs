using System;
using UnityEngine;

[Serializable]
public class ToolTypes : MonoBehaviour
{
	/// <summary>
	/// Grouped by tier: pickaxe is 3t+1, axe 3t+2 and shovel 3t+3 for tier t from 0 (Gold Axe =
	/// 11). These are not the toolID numbers in the tool classes.
	/// </summary>
	public enum TOOLTYPE
	{
		Hand,
		WoodPickaxe,
		WoodAxe,
		WoodShovel,
		StonePickaxe,
		StoneAxe,
		StoneShovel,
		IronPickaxe,
		IronAxe,
		IronShovel,
		GoldPickaxe,
		GoldAxe,
		GoldShovel,
		DiamondPickaxe,
		DiamondAxe,
		DiamondShovel
	};

	public int effectiveBlock;

	/// <summary>
	/// Returns a TOOLTYPE index, not a block type. Names use spaces, and null or any unlisted name
	/// gives 0 (Hand).
	/// </summary>
	public int GetBlockType (string toolName)
	{
		int rtnTool;
		switch (toolName) {

		case "Hand":
			rtnTool = (int)TOOLTYPE.Hand;
			return rtnTool;

		case "Wood Pickaxe":
			rtnTool = (int)TOOLTYPE.WoodPickaxe;
			return rtnTool;

		case "Wood Axe":
			rtnTool = (int)TOOLTYPE.WoodAxe;
			return rtnTool;

		case "Wood Shovel":
			rtnTool = (int)TOOLTYPE.WoodShovel;
			return rtnTool;

		case "Stone Pickaxe":
			rtnTool = (int)TOOLTYPE.StonePickaxe;
			return rtnTool;

		case "Stone Axe":
			rtnTool = (int)TOOLTYPE.StoneAxe;
			return rtnTool;

		case "Stone Shovel":
			rtnTool = (int)TOOLTYPE.StoneShovel;
			return rtnTool;

		case "Iron Pickaxe":
			rtnTool = (int)TOOLTYPE.IronPickaxe;
			return rtnTool;

		case "Iron Axe":
			rtnTool = (int)TOOLTYPE.IronAxe;
			return rtnTool;

		case "Iron Shovel":
			rtnTool = (int)TOOLTYPE.IronShovel;
			return rtnTool;

		case "Gold Pickaxe":
			rtnTool = (int)TOOLTYPE.GoldPickaxe;
			return rtnTool;

		case "Gold Axe":
			rtnTool = (int)TOOLTYPE.GoldAxe;
			return rtnTool;

		case "Gold Shovel":
			rtnTool = (int)TOOLTYPE.GoldShovel;
			return rtnTool;

		case "Diamond Pickaxe":
			rtnTool = (int)TOOLTYPE.DiamondPickaxe;
			return rtnTool;

		case "Diamond Axe":
			rtnTool = (int)TOOLTYPE.DiamondAxe;
			return rtnTool;

		case "Diamond Shovel":
			rtnTool = (int)TOOLTYPE.DiamondShovel;
			return rtnTool;


		case null:
			rtnTool = 0;
			return rtnTool;


		default:
			rtnTool = 0;
			return rtnTool;

		}
	}
}
