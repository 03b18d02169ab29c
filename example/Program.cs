/*
 * Runs a text-driven session over the built game scene: Main loads the scene, lets it settle for
 * half a second, then hands each non-blank input line to Run. Run checks the words, drives
 * GameScene's input helpers or the scene's scripts directly, and advances frames. After each
 * accepted line, Status gathers pause, UI, cursor, tool, item and enemy state into one report; a
 * rejected line prints the usage text instead. The commands share the one scene made at start, so
 * their effects carry from line to line until input ends.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the scene, then reads one command a line from standard input, turns it into
/// input for as many frames as it needs and prints what changed.
/// </summary>
public static class Program
{
	/// <summary>
	/// Printed in place of the status whenever Run returns false, whatever the reason.
	/// </summary>
	private const string Usage = "usage: look X Y Z | move X Y Z | spawn X Y Z | hold SECONDS | doubletap | select SLOT | equip Hand|WoodPickaxe|StoneAxe|IronShovel|IronSword|Pistol"
		+ " | swing | key escape | click ClickPause|ClickResume|ClickQuit|ClickMoreGames|ClickRestart|Attacking|StopAttacking|Reload"
		+ " | open inventory|character|craft | drops | sound idle|attack | hand play|stop | drop ITEMID | names BLOCK-OR-TOOL NAME | wait SECONDS";

	/// <summary>
	/// The only names click accepts; GameScene.Click sends the last three to the player and the
	/// rest to the game state manager.
	/// </summary>
	private static readonly string[] Buttons = { "ClickPause", "ClickResume", "ClickQuit", "ClickMoreGames", "ClickRestart", "Attacking", "StopAttacking", "Reload" };

	public static void Main ()
	{
		GameScene scene = GameScene.Load ();
		// Run loops while t is below 0.49, so half a second is 25 frames of 0.02 before the first
		// status.
		scene.Run (0.5f);
		Console.WriteLine (Status (scene));
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0)
				continue;
			Console.WriteLine ("> " + line.Trim ());
			// Split on single spaces keeps empty words where spaces repeat, so "look 1  2 3" gets
			// an empty word that parses as NaN and is refused.
			Console.WriteLine (Run (scene, line.Trim ().Split (' ')) ? Status (scene) : Usage);
		}
	}

	private static bool Run (GameScene scene, string[] words)
	{
		// Each word after the command is parsed with the invariant culture, so "1.5" reads the
		// same in any locale; a word that is not a number becomes NaN instead of throwing.
		float[] numbers = words.Skip (1).Select (w => {
			float value;
			return float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : float.NaN;
		}).ToArray ();
		// True only when at least one number was given and none is NaN; each command checks how
		// many it needs itself.
		bool numeric = numbers.Length > 0 && numbers.All (n => !float.IsNaN (n));
		// Set only when there are exactly two words, so "equip IronSword x" gets null and is
		// refused.
		string argument = words.Length == 2 ? words [1] : null;
		// An unknown command falls through to the false at the end and prints the usage.
		switch (words [0]) {
		case "look":
		case "move":
		case "spawn":
			if (numbers.Length != 3 || !numeric)
				return false;
			Vector3 point = new Vector3 (numbers [0], numbers [1], numbers [2]);
			if (words [0] == "look")
				scene.Look (point);
			else if (words [0] == "move") {
				scene.player.transform.position = point;
				scene.Run (GameScene.Frame);
			} else {
				// As the spawner takes the enemy from its pool, where one still in play goes back first.
				scene.enemy.SetActive (false);
				scene.enemy.transform.position = point;
				scene.enemy.SetActive (true);
				scene.Run (GameScene.Frame);
			}
			return true;
		case "hold":
		case "wait":
			// Zero is allowed: "wait 0" runs no frame, while "hold 0" still runs the frame that
			// lifts the finger.
			if (numbers.Length != 1 || !numeric || numbers [0] < 0)
				return false;
			if (words [0] == "hold")
				scene.Hold (numbers [0]);
			else
				scene.Run (numbers [0]);
			return true;
		case "doubletap":
			scene.DoubleTap ();
			// The taps run before the word count is checked, so "doubletap x" still taps but
			// prints the usage instead of the status; swing and drops work the same way.
			return words.Length == 1;
		case "select":
			// The index is truncated by the cast, so "select 1.7" picks slot 1; anything at or
			// beyond slots.Count is refused.
			if (numbers.Length != 1 || !numeric || numbers [0] < 0 || numbers [0] >= scene.slots.Count)
				return false;
			scene.Select ((int)numbers [0]);
			return true;
		case "equip":
			if (argument == null || !scene.tools.ContainsKey (argument))
				return false;
			scene.Equip (argument);
			return true;
		case "swing":
			scene.Swing ();
			return words.Length == 1;
		case "key":
			if (argument != "escape")
				return false;
			// One frame after the key press lets the scene's scripts read it.
			Host.PressKey (KeyCode.Escape);
			scene.Run (GameScene.Frame);
			return true;
		case "click":
			if (!Buttons.Contains (argument))
				return false;
			scene.Click (argument);
			return true;
		case "open":
			GameObject panel = argument == "inventory" ? scene.playerInventory.inventory : argument == "character" ? scene.playerInventory.characterSystem : argument == "craft" ? scene.playerInventory.craftSystem : null;
			if (panel == null)
				return false;
			// No frame is run after opening the panel.
			panel.SetActive (true);
			return true;
		case "drops":
			// As the enemy's death animation calls them.
			scene.monsterDrops.DropItemLeatherMeat ();
			scene.monsterDrops.DropItemAmmo ();
			scene.Run (GameScene.Frame);
			return words.Length == 1;
		case "sound":
			if (argument == "idle")
				scene.enemyScript.PlayRandomIdleSound ();
			else if (argument == "attack")
				scene.enemyScript.PlayRandomAttackSound ();
			else
				return false;
			return true;
		case "hand":
			HandAnimation hand = HandAnimation.instance;
			if (hand == null || (argument != "play" && argument != "stop"))
				return false;
			if (argument == "play")
				hand.PlayHandAnimation ();
			else
				hand.StopHandAnimation ();
			scene.Run (GameScene.Frame);
			return true;
		case "names":
			if (words.Length < 2)
				return false;
			// Rejoining with single spaces keeps names such as "Iron Sword" whole, along with any
			// empty words from repeated spaces.
			string name = string.Join (" ", words.Skip (1));
			// The int results are cast to the enums for printing; a value with no named member
			// prints as its number.
			Console.WriteLine ("block type of " + name + ": " + (BlockTypes.BLOCKTYPE)BlockTypes.Blocks.GetBlockType (name) + ", tool type: " + (ToolTypes.TOOLTYPE)new ToolTypes ().GetToolType (name));
			return true;
		case "drop":
			// The id is truncated to an int and must be found in the item database, otherwise the
			// usage is printed and nothing drops.
			if (numbers.Length != 1 || !numeric || ((ItemDataBaseList)Resources.Load ("ItemDatabase")).getItemByID ((int)numbers [0]) == null)
				return false;
			scene.DropFromInventory ((int)numbers [0]);
			scene.Run (GameScene.Frame);
			return true;
		}
		return false;
	}

	/// <summary>
	/// One short status of what the jobs change.
	/// </summary>
	public static string Status (GameScene scene)
	{
		List<string> parts = new List<string> ();
		// The ads and analytics lists start empty because GameScene.Load clears them, so they show
		// only what this session added.
		parts.Add ("t=" + Time.time.ToString ("F2", CultureInfo.InvariantCulture) + (GameStateManager.IsPause ? " PAUSED" : " playing")
			+ " panel=" + (scene.pausePanel.activeSelf ? "shown" : "hidden") + " hotbar=" + (scene.hotBar.activeSelf ? "shown" : "hidden")
			+ " crosshair=" + (scene.crosshair.activeSelf ? "shown" : "hidden") + " attack-button=" + (scene.attackButton.activeSelf ? "shown" : "hidden") + " joystick=" + (scene.joystick.activated ? "on" : "off") + (scene.joystick.enabled ? "" : "(disabled)")
			+ " inventory=" + (scene.playerInventory.inventory.activeSelf ? "open" : "closed")
			+ " level=" + (Application.loadedLevelName ?? "-") + " url=" + (Application.openedURL ?? "-")
			+ " ads=[" + string.Join (",", AdsManager.AdManager.asked) + "] analytics=[" + string.Join (",", Analytics.screenHits) + "]");
		GameObject cursor = scene.builder.cursor;
		Vector3 cell = cursor.transform.position;
		// The cursor's position is cast to whole coordinates to look up the cell under it; an
		// empty cell has a null block and prints as empty.
		Block block = scene.map.GetBlock (new Vector3i ((int)cell.x, (int)cell.y, (int)cell.z)).block;
		string selected = "none";
		// Each slot's highlight is its Item's second child; when several are enabled, the last in
		// slot order is reported.
		foreach (GameObject slot in scene.slots)
			if (slot && slot.transform.Find ("Item") && slot.transform.Find ("Item").GetChild (1).GetComponent<UnityEngine.UI.Image> ().enabled)
				selected = slot.transform.Find ("Item").GetComponent<ItemOnObject> ().item.itemName + " x" + slot.transform.Find ("Item").GetComponent<ItemOnObject> ().item.itemValue;
		GameObject tool = scene.EquippedTool ();
		Animator animator = tool.GetComponent<Animator> ();
		AmmoManager ammo = tool.GetComponent<AmmoManager> ();
		// The state names are tried in this order, and the first one the animator's base layer is
		// in is shown.
		string state = new[] { "Idle", "HandHit", "PickaxeHit", "AxeHit", "ShovelHit", "SwordHit", "Shot", "Reload" }.First (s => animator.GetCurrentAnimatorStateInfo (0).IsName (s));
		parts.Add ("cursor=" + (cursor.activeSelf ? cell + " " + (block != null ? block.GetName () : "empty") : "hidden")
			+ " crack=" + cursor.GetComponent<Renderer> ().material.GetTextureOffset ("_MainTex").x.ToString ("F4", CultureInfo.InvariantCulture)
			+ " builder-selected=" + (scene.builder.GetSelectedBlock () != null ? scene.builder.GetSelectedBlock ().GetName () : "none") + " hotbar-selected=" + selected
			+ " tool=" + tool.name + " state=" + state + " attack=" + scene.attackIcon.newAttack + " swings=" + tool.GetComponent<ToolAnimation> ().animationCount
			+ (HandAnimation.instance != null ? " hand-swings=" + HandAnimation.instance.animationCount : "")
			+ " attacking=" + scene.builder.attacking + " reloading=" + scene.builder.reloading
			+ (ammo != null ? " ammo=" + ammo.magazineAmmo + "/" + ammo.totalAmmo : ""));
		PickUpItem[] items = UnityEngine.Object.FindObjectsOfType<PickUpItem> ();
		parts.Add ("items=" + items.Length + (items.Length > 0 ? " [" + string.Join (", ", items.Select (i => i.item.itemName + " x" + i.item.itemValue + " at " + i.transform.position)) + "]" : ""));
		EnergyBarToolkit.EnergyBar bar = scene.healthBar.GetComponent<EnergyBarToolkit.EnergyBar> ();
		// The bar's scale is shown because the scene starts it at zero; ragdolls counts
		// rigidbodies named Head, one per ragdoll made from the scene's prefab.
		parts.Add ("enemy=" + (scene.enemy.activeSelf ? "at " + scene.enemy.transform.position : "despawned") + " hp=" + scene.killable.currentHitPoints + "/" + scene.killable.maxHitPoints.Value
			+ " bar=" + bar.valueCurrent + "/" + bar.valueMax + " scale " + scene.healthBar.transform.localScale.x.ToString ("F4", CultureInfo.InvariantCulture)
			+ " ragdolls=" + UnityEngine.Object.FindObjectsOfType<Rigidbody> ().Count (r => r.name == "Head")
			+ " sounds=[" + string.Join (", ", UnityEngine.Object.FindObjectsOfType<AudioSource> ().Where (a => a.isPlaying).Select (a => a.name + ":" + a.clip.name)) + "]");
		// Parts after the first go on new lines indented by two spaces.
		return string.Join ("\n  ", parts);
	}
}
