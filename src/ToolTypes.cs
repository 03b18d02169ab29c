/*
 * Converts a spaced tool name such as "Iron Axe" into its TOOLTYPE index.
 */
using System;
using UnityEngine;

[Serializable]
public class ToolTypes : MonoBehaviour
{
	/// <summary>
	/// Hand is 0, followed by pickaxe, axe and shovel for each grade, so Wood Axe is 2 and Diamond
	/// Shovel is 15. This numbering differs from the toolID values 1 to 20 set by the tool classes,
	/// where WoodAxe is 6.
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
	/// Returns a TOOLTYPE index. Names use spaces, and null or any unlisted name gives 0 (Hand).
	/// </summary>
	public int GetToolType (string toolName)
	{
		// Matching is exact and case-sensitive, so an unspaced name like "WoodAxe", the form the
		// tool objects use, returns Hand.
		switch (toolName) {

		case "Hand":
			return (int)TOOLTYPE.Hand;

		case "Wood Pickaxe":
			return (int)TOOLTYPE.WoodPickaxe;

		case "Wood Axe":
			return (int)TOOLTYPE.WoodAxe;

		case "Wood Shovel":
			return (int)TOOLTYPE.WoodShovel;

		case "Stone Pickaxe":
			return (int)TOOLTYPE.StonePickaxe;

		case "Stone Axe":
			return (int)TOOLTYPE.StoneAxe;

		case "Stone Shovel":
			return (int)TOOLTYPE.StoneShovel;

		case "Iron Pickaxe":
			return (int)TOOLTYPE.IronPickaxe;

		case "Iron Axe":
			return (int)TOOLTYPE.IronAxe;

		case "Iron Shovel":
			return (int)TOOLTYPE.IronShovel;

		case "Gold Pickaxe":
			return (int)TOOLTYPE.GoldPickaxe;

		case "Gold Axe":
			return (int)TOOLTYPE.GoldAxe;

		case "Gold Shovel":
			return (int)TOOLTYPE.GoldShovel;

		case "Diamond Pickaxe":
			return (int)TOOLTYPE.DiamondPickaxe;

		case "Diamond Axe":
			return (int)TOOLTYPE.DiamondAxe;

		case "Diamond Shovel":
			return (int)TOOLTYPE.DiamondShovel;


		case null:
			return (int)TOOLTYPE.Hand;


		default:
			return (int)TOOLTYPE.Hand;

		}
	}
}
