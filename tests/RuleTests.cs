/*
 * xUnit tests that each start from a freshly loaded GameScene, drive it through the scene's input
 * and timing helpers, and assert the results. They check block categories, tool multipliers, how
 * many swings a block survives, where a block may be placed, which panels pausing closes, how long
 * the health bar shows, where enemies may appear, and the range of each drop count.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void BlockNamesFallIntoTheirCategories ()
	{
		GameScene scene = GameScene.Load ();
		// Unidentified, Dirt, Stone, Wood and Plant in order; names are case-sensitive.
		string[] names = { "stone", "Sand", "Coal", "Chest", "Glass" };
		// The array index is the expected category number, so "stone" in lower case must land in
		// Unidentified, which is 0.
		for (int type = 0; type < names.Length; type++)
			Assert.Equal (type, BlockTypes.Blocks.GetBlockType (names [type]));
		Assert.Equal ((int)BlockTypes.BLOCKTYPE.Unidentified, BlockTypes.Blocks.GetBlockType (null));
	}

	[Fact]
	public void ToolMultipliersFollowTierAndBlockType ()
	{
		GameScene scene = GameScene.Load ();
		// The dictionary keys stay the same while the names carry a higher tier, and the cases
		// below expect the values of the renamed tiers.
		scene.tools ["WoodPickaxe"].name = "IronPickaxe";
		scene.tools ["StoneAxe"].name = "GoldAxe";
		scene.tools ["IronShovel"].name = "DiamondShovel";
		// Each tool: its tier's 2 * grade / 8 + 1 on its own block type, 1 on another; the hand 0.2.
		var cases = new (string tool, BlockTypes.BLOCKTYPE type, float multiplier)[] {
			("WoodPickaxe", BlockTypes.BLOCKTYPE.Stone, 2f), ("WoodPickaxe", BlockTypes.BLOCKTYPE.Wood, 1f),
			("StoneAxe", BlockTypes.BLOCKTYPE.Wood, 3f), ("StoneAxe", BlockTypes.BLOCKTYPE.Stone, 1f),
			("IronShovel", BlockTypes.BLOCKTYPE.Dirt, 17f), ("IronShovel", BlockTypes.BLOCKTYPE.Plant, 1f),
			("Hand", BlockTypes.BLOCKTYPE.Stone, 0.2f) };
		foreach (var c in cases) {
			scene.Equip (c.tool);
			Assert.Equal (c.multiplier, scene.builder.GetToolDurMultiplier ((int)c.type));
		}
	}

	[Fact]
	public void ABlockBreaksOnTheSwingThatReachesItsDurability ()
	{
		GameScene scene = GameScene.Load ();
		// Stone 4 against the wood pickaxe's 1.25 survives 3 swings; wood 3 against the stone axe's 1.5
		// is reached exactly on the 2nd.
		foreach (var (tool, cell, survived) in new[] { ("WoodPickaxe", new Vector3i (0, 2, 2), 3), ("StoneAxe", new Vector3i (2, 2, 2), 1) }) {
			scene.Equip (tool);
			scene.Look (cell);
			// Starting at -1 makes the assertion fail if the loop never runs because the cell was
			// already empty.
			int swings = -1;
			Host.SetTouches (new Touch ());
			for (int frame = 0; frame < 400 && !scene.map.GetBlock (cell).IsEmpty (); frame++) {
				// The count is read before each frame, so the last value stored is the number of
				// swings finished before the frame that broke the block.
				swings = ToolAnimation.instance.animationCount;
				scene.Run (GameScene.Frame);
			}
			// Releasing the touch and running one more frame keeps the held touch from reaching
			// the next tool's case.
			Host.SetTouches ();
			scene.Run (GameScene.Frame);
			Assert.Equal (survived, swings);
		}
	}

	[Fact]
	public void PlacingIsRefusedWhereTheBlockWouldOverlapThePlayer ()
	{
		GameScene scene = GameScene.Load ();
		scene.Select (0);
		// The target cell (0, 2, -2) would overlap the player, so the expected result is an empty
		// cell with slot 0 still holding 3 items.
		scene.Look (new Vector3 (0f, 1.5f, -1.8f));
		scene.DoubleTap ();
		Assert.True (scene.map.GetBlock (new Vector3i (0, 2, -2)).IsEmpty ());
		Assert.Equal (3, scene.slots [0].GetComponentInChildren<ItemOnObject> ().item.itemValue);
	}

	[Fact]
	public void PlacingTheLastBlockEmptiesTheSlotAndTheSelection ()
	{
		GameScene scene = GameScene.Load ();
		scene.Select (1);
		scene.Look (new Vector3 (0f, 2f, 2f));
		scene.DoubleTap ();
		Assert.Equal ("Planks", scene.map.GetBlock (new Vector3i (0, 2, 1)).block.GetName ());
		Assert.Null (scene.slots [1].transform.Find ("Item"));
		Assert.Null (scene.builder.GetSelectedBlock ());
		// The slot and the selection are now empty, so a second double tap is expected to leave
		// (0, 2, 0) empty.
		scene.DoubleTap ();
		Assert.True (scene.map.GetBlock (new Vector3i (0, 2, 0)).IsEmpty ());
	}

	[Fact]
	public void PausingClosesOnlyTheOpenPanels ()
	{
		GameScene scene = GameScene.Load ();
		// The inventory is not opened here, and the asserts expect all three panels to be inactive
		// after pausing.
		scene.playerInventory.characterSystem.SetActive (true);
		scene.playerInventory.craftSystem.SetActive (true);
		scene.Click ("ClickPause");
		Assert.False (scene.playerInventory.inventory.activeSelf);
		Assert.False (scene.playerInventory.characterSystem.activeSelf);
		Assert.False (scene.playerInventory.craftSystem.activeSelf);
	}

	[Fact]
	public void AFarHitShowsTheShrunkHealthBarForThreeSeconds ()
	{
		GameScene scene = GameScene.Load ();
		scene.player.transform.position = new Vector3 (1f, 2.4f, -4.2f);
		scene.Run (0.5f);
		Transform bar = scene.healthBar.transform;
		Assert.Equal (0f, bar.localScale.x);
		scene.Equip ("IronSword");
		scene.Look (new Vector3 (1f, 2.4f, 1f));
		scene.Swing ();
		Assert.True (scene.killable.currentHitPoints < 20);
		// After 2.5 seconds the bar is expected to be shrunk, and one more second takes the total
		// past three seconds, when its width is expected to be 0 again.
		scene.Run (2.5f);
		Assert.Equal (0.003898438f, bar.localScale.x);
		scene.Run (1f);
		Assert.Equal (0f, bar.localScale.x);
	}

	[Fact]
	public void EnemiesAreNotPlacedAtOrBelowTheWaterLevel ()
	{
		GameScene scene = GameScene.Load ();
		scene.worldGenerator.waterLevel = 1;
		scene.Run (0.5f);
		Assert.False (scene.enemy.activeSelf);
	}

	[Fact]
	public void DropCountsStayWithinTheirRanges ()
	{
		GameScene scene = GameScene.Load ();
		scene.Run (GameScene.Frame);
		// A fixed seed makes the 300 rolls repeat the same way on every run.
		UnityEngine.Random.InitState (2);
		for (int roll = 0; roll < 300; roll++) {
			scene.monsterDrops.enabled = false;
			scene.monsterDrops.enabled = true;
			scene.monsterDrops.DropItemLeatherMeat ();
			scene.monsterDrops.DropItemAmmo ();
		}
		// Item id: fewest and most of one drop
		var ranges = new Dictionary<int, (int, int)> { { 45, (1, 1) }, { 47, (1, 1) }, { 87, (1, 7) }, { 88, (1, 1) }, { 89, (1, 1) },
			{ 90, (10, 29) }, { 91, (1, 1) }, { 92, (10, 29) }, { 93, (1, 1) }, { 94, (3, 9) } };
		// Every PickUpItem in the scene is grouped by item id to find its fewest and most.
		// Comparing both sorted maps means a missing or extra id fails as well as a wrong range.
		var seen = UnityEngine.Object.FindObjectsOfType<PickUpItem> ().GroupBy (p => p.item.itemID)
			.ToDictionary (g => g.Key, g => (g.Min (p => p.item.itemValue), g.Max (p => p.item.itemValue)));
		Assert.Equal (ranges.OrderBy (r => r.Key), seen.OrderBy (r => r.Key));
	}
}
