using System.Linq;
using EnergyBarToolkit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job, driven as a player drives the example.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Stone is the block cell that later map reads address as Vector3i(0, 2, 2). EnemyBody has the
	/// same x and z as the spot where the spawned enemy is asserted to stand, (1, 1.5, 1), and sits
	/// 0.9 higher.
	/// </summary>
	static readonly Vector3 Stone = new Vector3 (0f, 2f, 2f), EnemyBody = new Vector3 (1f, 2.4f, 1f);

	/// <summary>
	/// Counts the OnHit messages the enemy gets.
	/// </summary>
	public class HitCounter : MonoBehaviour { public int hits; void OnHit (DamagePackage pack) { hits++; } }

	[Fact]
	public void EscapePausesAndResumeResumes ()
	{
		GameScene scene = GameScene.Load ();
		scene.playerInventory.inventory.SetActive (true);
		// The key is pressed before the frame is run, so the GetKeyDown checks in that frame see
		// it.
		Host.PressKey (KeyCode.Escape);
		scene.Run (GameScene.Frame);
		Assert.Equal (0.0001f, Time.timeScale);
		Assert.False (scene.playerInventory.inventory.activeSelf || scene.hotBar.activeSelf);
		Assert.True (scene.pausePanel.activeSelf);
		Assert.False (scene.crosshair.activeSelf || scene.recipes.activeSelf || scene.attackButton.activeSelf || scene.joystick.activated);
		// Pausing asks the ad manager for exactly one "Video" ad.
		Assert.Equal (new[] { "Video" }, AdsManager.AdManager.asked);
		scene.Click ("ClickResume");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (scene.hotBar.activeSelf && scene.crosshair.activeSelf && scene.attackButton.activeSelf && scene.joystick.activated);
		Assert.False (scene.pausePanel.activeSelf);
	}

	[Fact]
	public void QuitLoadsTheMainMenu ()
	{
		GameScene scene = GameScene.Load ();
		scene.Click ("ClickPause");
		// Quit is clicked after pause has set the time scale to 0.0001. The time scale is asserted
		// to be 1 again after quitting.
		scene.Click ("ClickQuit");
		Assert.Equal (new[] { "Quit(Menu)" }, Analytics.screenHits);
		Assert.False (scene.joystick.enabled);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (scene.hotBar.activeSelf || scene.crosshair.activeSelf);
	}

	[Fact]
	public void MoreGamesOpensTheDeveloperPage ()
	{
		GameScene scene = GameScene.Load ();
		scene.Click ("ClickMoreGames");
		// The analytics hit names the button and then, in parentheses, the screen it was on.
		Assert.Equal (new[] { "More Games(Pause)" }, Analytics.screenHits);
		Assert.Equal (new[] { "Interstitial" }, AdsManager.AdManager.asked);
		Assert.Equal ("https://play.google.com/store/apps/developer?id=Example+Studio", Application.openedURL);
	}

	[Fact]
	public void RestartLoadsTheGame ()
	{
		GameScene scene = GameScene.Load ();
		scene.Click ("ClickRestart");
		Assert.Equal (new[] { "Restart(Game Over)" }, Analytics.screenHits);
		Assert.Equal (new[] { "Interstitial" }, AdsManager.AdManager.asked);
		Assert.Equal ("Game", Application.loadedLevelName);
	}

	[Fact]
	public void CursorSitsOnTheBlockLookedAtWithinTenUnits ()
	{
		GameScene scene = GameScene.Load ();
		scene.Look (Stone);
		Assert.True (scene.builder.cursor.activeSelf);
		Assert.Equal (Stone, scene.builder.cursor.transform.position);
		// From here the player is about 14.0 units from Stone (sqrt(0.4² + 14²)), beyond the ten
		// units in the test name, so the cursor hides.
		scene.player.transform.position = new Vector3 (0f, 2.4f, -12f);
		scene.Look (Stone);
		Assert.False (scene.builder.cursor.activeSelf);
	}

	[Fact]
	public void HoldingBreaksTheBlockAndDropsItsItem ()
	{
		GameScene scene = GameScene.Load ();
		scene.Equip ("WoodPickaxe");
		scene.Look (Stone);
		Material cursor = scene.builder.cursor.GetComponent<Renderer> ().material;
		ToolAnimation tool = ToolAnimation.instance;
		// A default Touch is finger 0 with no UI element under it, so it presses on the world. It
		// is held for every frame until SetTouches is called again.
		Host.SetTouches (new Touch ());
		scene.Run (3.6f);
		// 3 swings of 1.25 against durability 4 (in ninths): crack tile 8 of the 16 in the strip
		Assert.Equal (0.5f, cursor.GetTextureOffset ("_MainTex").x);
		// Holding for 3.6 + 1.4 = 5.0 seconds in all breaks the block. The empty SetTouches call
		// then releases the finger for one frame.
		scene.Run (1.4f);
		Host.SetTouches ();
		scene.Run (GameScene.Frame);
		Assert.True (scene.map.GetBlock (new Vector3i (0, 2, 2)).IsEmpty ());
		PickUpItem item = Assert.Single (UnityEngine.Object.FindObjectsOfType<PickUpItem> ());
		Assert.Equal ("Stone", item.item.itemName);
		Assert.Equal ("3D Item(Clone)", item.name);
		// Once the block breaks and the finger is released, the crack offset is back at 0 and the
		// hitting flag is cleared.
		Assert.Equal (0f, cursor.GetTextureOffset ("_MainTex").x);
		Assert.False (tool.toolAnim.GetBool (tool.hittingHash));
		// Leaves drop an apple as well on a low roll.
		UnityEngine.Random.InitState (1);
		scene.Look (new Vector3 (2f, 3f, 2f));
		scene.Hold (2f);
		// The names are sorted, so the order FindObjectsOfType returns does not matter. The Stone
		// pickup from the first break is still present.
		Assert.Equal (new[] { "Apple", "Leaves", "Stone" }, UnityEngine.Object.FindObjectsOfType<PickUpItem> ().Select (p => p.item.itemName).OrderBy (n => n));
	}

	[Fact]
	public void DoubleTapPlacesTheSelectedBlockFacingThePlayer ()
	{
		GameScene scene = GameScene.Load ();
		scene.Select (0);
		scene.Look (Stone);
		// Stone is at z = 2 and is looked at from the -z side, so the new Dirt block goes into the
		// face toward the player at z = 1 and faces Z_MINUS.
		scene.DoubleTap ();
		BlockData placed = scene.map.GetBlock (new Vector3i (0, 2, 1));
		Assert.Equal ("Dirt", placed.block.GetName ());
		Assert.Equal (BlockDirection.Z_MINUS, placed.direction);
		Assert.Equal (2, scene.slots [0].GetComponentInChildren<ItemOnObject> ().item.itemValue);
	}

	[Fact]
	public void ReleasingOnAHotbarSlotSelectsItsBlock ()
	{
		GameScene scene = GameScene.Load ();
		// Each slot's highlight is the Image on child 1 of its "Item" child.
		Image[] highlights = scene.slots.Select (s => s.transform.Find ("Item").GetChild (1).GetComponent<Image> ()).ToArray ();
		scene.Select (0);
		Assert.Equal ("Dirt", scene.builder.GetSelectedBlock ().GetName ());
		scene.Select (1);
		scene.Select (2);
		Assert.Equal ("Planks", scene.builder.GetSelectedBlock ().GetName ());
		Assert.Equal (new[] { false, true, false }, highlights.Select (h => h.enabled));
		// The touch rests on child 0 of the lit slot's Item. After one frame that slot's highlight
		// is off and no block is selected.
		Host.SetTouches (new Touch { pickedUIElement = highlights [1].transform.parent.GetChild (0).gameObject });
		scene.Run (GameScene.Frame);
		Assert.False (highlights [1].enabled);
		Assert.Null (scene.builder.GetSelectedBlock ());
	}

	[Fact]
	public void ToolsTakeTheirTierFromTheirNameAndSetTheAttack ()
	{
		GameScene scene = GameScene.Load ();
		scene.Equip ("WoodPickaxe");
		// The asserted tool IDs are 1 for WoodPickaxe, 7 for StoneAxe, 13 for IronShovel and 18
		// for IronSword.
		Assert.Equal (1, scene.tools ["WoodPickaxe"].GetComponent<PickaxeTool> ().toolID);
		scene.Equip ("StoneAxe");
		Assert.Equal (7, scene.tools ["StoneAxe"].GetComponent<AxeTool> ().toolID);
		// Equipping sets the attack icon's value: 3 for the stone axe, 8 for the iron sword and 1
		// for the hand.
		Assert.Equal (3, scene.attackIcon.newAttack);
		scene.Equip ("IronShovel");
		Assert.Equal (13, scene.tools ["IronShovel"].GetComponent<ShovelTool> ().toolID);
		scene.Equip ("IronSword");
		Assert.Equal (18, scene.tools ["IronSword"].GetComponent<SwordWeapon> ().toolID);
		Assert.Equal (8, scene.attackIcon.newAttack);
		scene.Equip ("Hand");
		Assert.Equal (1, scene.attackIcon.newAttack);
	}

	[Fact]
	public void NamesGiveBlockAndToolTypes ()
	{
		GameScene scene = GameScene.Load ();
		Assert.Equal ((int)BlockTypes.BLOCKTYPE.Wood, scene.map.GetBlock (new Vector3i (2, 2, 2)).block.GetBlockType ());
		// Tool names written with a space map to the enum values spelled without one.
		Assert.Equal ((int)ToolTypes.TOOLTYPE.GoldAxe, new ToolTypes ().GetToolType ("Gold Axe"));
		Assert.Equal ((int)ToolTypes.TOOLTYPE.DiamondShovel, new ToolTypes ().GetToolType ("Diamond Shovel"));
		Assert.Equal ((int)ToolTypes.TOOLTYPE.IronPickaxe, new ToolTypes ().GetToolType ("Iron Pickaxe"));
	}

	[Fact]
	public void ASwingInReachDamagesTheEnemy ()
	{
		GameScene scene = GameScene.Load ();
		HitCounter counter = scene.enemy.AddComponent<HitCounter> ();
		// After this half second the spawn test finds the enemy standing at (1, 1.5, 1).
		scene.Run (0.5f);
		scene.Look (EnemyBody);
		scene.Swing ();
		// The bare-hand swing leaves the full 20 hit points. Because the final count of 6 hits all
		// comes from the sword, the hand swing sends no OnHit.
		Assert.Equal (20, scene.killable.currentHitPoints);
		scene.Equip ("IronSword");
		// 4 × 1.5 = 6 and 10 × 1.5 = 15, so 20 hit points drop to between 5 and 14.
		scene.Swing ();
		// 4 to 10 times the sword's 1.5, sent as 6 hits for its 6 units of reach
		Assert.InRange (scene.killable.currentHitPoints, 5, 14);
		Assert.Equal (6, counter.hits);
	}

	[Fact]
	public void HealthBarFollowsTheEnemysHealthAndDistance ()
	{
		GameScene scene = GameScene.Load ();
		scene.Run (0.5f);
		Transform bar = scene.healthBar.transform;
		EnergyBar energy = scene.healthBar.GetComponent<EnergyBar> ();
		Assert.Equal ("Canvas - Enemy Health", bar.parent.name);
		Assert.Equal (20, energy.valueMax);
		// This is the bar's scale at the starting distance from the camera.
		Assert.Equal (0.003898438f, bar.localScale.x);
		// The bar's forward points along the line from the camera to the bar.
		Assert.True (Vector3.Dot (bar.forward, (bar.position - scene.mainCamera.position).normalized) > 0.999f);
		scene.Equip ("IronSword");
		scene.Look (EnemyBody);
		scene.Swing ();
		Assert.InRange (energy.valueCurrent, 5, 14);
		// Each swing deals at least 6, so six swings deal at least 36, which is more than the 20
		// points.
		for (int i = 0; i < 5; i++)
			scene.Swing ();
		Assert.Equal (0, energy.valueCurrent);
		// After 1.5 seconds the enemy is turned on again, and within one frame the bar is back at
		// its maximum of 20.
		scene.Run (1.5f);
		scene.enemy.SetActive (true);
		scene.Run (GameScene.Frame);
		Assert.Equal (20, energy.valueCurrent);
		// At this distance the bar's scale is asserted to be exactly 0.
		scene.player.transform.position = new Vector3 (0f, 2.4f, -4.5f);
		scene.Run (0.5f);
		Assert.Equal (0f, bar.localScale.x);
	}

	[Fact]
	public void SpawnedEnemyIsMovedOntoTheGround ()
	{
		GameScene scene = GameScene.Load ();
		scene.Run (0.5f);
		Assert.Equal (new Vector3 (1f, 1.5f, 1f), scene.enemy.transform.position);
		scene.enemy.transform.position = new Vector3 (1f, -1f, 1f);
		// An enemy placed below the ground at y = -1 is switched off within one frame.
		scene.Run (GameScene.Frame);
		Assert.False (scene.enemy.activeSelf);
	}

	[Fact]
	public void DeadEnemyLeavesAPushedRagdoll ()
	{
		GameScene scene = GameScene.Load ();
		scene.Run (0.5f);
		scene.Equip ("IronSword");
		scene.Look (EnemyBody);
		// Each sword swing deals at least 6, so at most four swings are needed (4 × 6 = 24 ≥ 20),
		// well within the five the loop allows.
		for (int i = 0; i < 5 && scene.killable.currentHitPoints > 0; i++)
			scene.Swing ();
		// Half a second after death the enemy is still active. The ragdoll exists by 1.1 seconds.
		scene.Run (0.5f);
		Assert.True (scene.enemy.activeSelf);
		scene.Run (0.6f);
		GameObject ragdoll = GameObject.Find ("Ghoul Ragdoll(Clone)");
		Assert.Equal (new Vector3 (1f, 1.5f, 1f), ragdoll.transform.position);
		// The ragdoll's Head child is 1.6 above the ragdoll's root.
		Assert.Equal (new Vector3 (1f, 3.1f, 1f), ragdoll.transform.Find ("Head").position);
		Vector3 head = ragdoll.transform.Find ("Head").GetComponent<Rigidbody> ().velocity;
		Vector3 body = ragdoll.transform.Find ("Body").GetComponent<Rigidbody> ().velocity;
		Assert.True (body.z > 0f);
		// The head's velocity points the same way as the body's, 31.4 / 1.4 times as large.
		Assert.Equal (body * (31.4f / 1.4f), head);
		AudioSource sound = ragdoll.GetComponent<AudioSource> ();
		Assert.True (sound.isPlaying);
		Assert.Equal ("ghoul_die01", sound.clip.name);
	}

	[Fact]
	public void EnemySoundsPlayOnTheFirstFreeSource ()
	{
		GameScene scene = GameScene.Load ();
		scene.Run (0.5f);
		scene.enemyScript.PlayRandomIdleSound ();
		scene.enemyScript.PlayRandomAttackSound ();
		AudioSource[] sources = scene.enemy.GetComponents<AudioSource> ();
		// The idle sound takes the first source. The attack sound goes to the second because the
		// first is already playing.
		Assert.True (sources [0].isPlaying && sources [1].isPlaying);
		Assert.StartsWith ("ghoul_hishing0", sources [0].clip.name);
		Assert.StartsWith ("ghoul_attack0", sources [1].clip.name);
	}

	[Fact]
	public void MonsterDropsItemsAboveItOncePerEnable ()
	{
		GameScene scene = GameScene.Load ();
		scene.Run (0.5f);
		UnityEngine.Random.InitState (1);
		// Each drop method is called twice, yet only four items exist afterwards, two from each
		// method. All of them appear at (1, 2.5, 1), one unit above the enemy's (1, 1.5, 1).
		scene.monsterDrops.DropItemLeatherMeat ();
		scene.monsterDrops.DropItemAmmo ();
		scene.monsterDrops.DropItemLeatherMeat ();
		scene.monsterDrops.DropItemAmmo ();
		PickUpItem[] items = UnityEngine.Object.FindObjectsOfType<PickUpItem> ();
		Assert.Equal (new[] { "Leather", "Meat", "Bullets", "Canned Food" }, items.Select (p => p.item.itemName));
		Assert.All (items, p => Assert.Equal (new Vector3 (1f, 2.5f, 1f), p.transform.position));
	}

	[Fact]
	public void ItemsOnTheGroundBobFadeAndFlyToThePlayer ()
	{
		GameScene scene = GameScene.Load ();
		GameObject item = scene.DropFromInventory (3);
		scene.player.transform.position = new Vector3 (0f, 2.4f, -4f);
		scene.Run (1.1f);
		// 1.1 seconds after the drop, the item is at z ≈ 2.3 and bobs between 2.4 and 2.45 in y
		// while facing the camera.
		Assert.Equal (2.3f, item.transform.position.z, 3);
		Assert.InRange (item.transform.position.y, 2.4f, 2.45f);
		Assert.True (Vector3.Dot (item.transform.forward, (scene.mainCamera.position - item.transform.position).normalized) > 0.999f);
		// At 1.1 + 58.5 = 59.6 seconds the item still exists. By 60.6 seconds it is gone.
		scene.Run (58.5f);
		Assert.True (item);
		scene.Run (1f);
		Assert.False (item);
		GameObject near = scene.DropFromInventory (3);
		scene.Run (1.1f);
		// The player is placed one unit on the -z side of the item. Within half a second the item
		// rises above y = 2.6, and it is gone within 0.6 seconds more.
		scene.player.transform.position = near.transform.position + Vector3.back;
		scene.Run (0.5f);
		Assert.True (near.transform.position.y > 2.6f);
		scene.Run (0.6f);
		Assert.False (near);
	}

	[Fact]
	public void GunShootsOnALongTapAndReloadsAnEmptyMagazine ()
	{
		GameScene scene = GameScene.Load ();
		scene.Equip ("Pistol");
		scene.Look (Stone);
		Animator gun = scene.tools ["Pistol"].GetComponent<Animator> ();
		AudioSource sound = scene.tools ["Pistol"].GetComponent<AudioSource> ();
		Host.SetTouches (new Touch ());
		// Half a second of holding starts an attack. The empty magazine sends the gun into its
		// Reload state and plays the reload sound.
		scene.Run (0.5f);
		Assert.True (scene.builder.attacking);
		Assert.True (gun.GetCurrentAnimatorStateInfo (0).IsName ("Reload"));
		Assert.True (sound.isPlaying);
		Assert.Equal ("pistol_reload", sound.clip.name);
		scene.Run (1f);
		Assert.True (gun.GetCurrentAnimatorStateInfo (0).IsName ("Shot"));
		AmmoManager ammo = scene.tools ["Pistol"].GetComponent<AmmoManager> ();
		// One second later the gun is in its Shot state, with 10 rounds in the magazine and 30 in
		// total.
		Assert.Equal (10, ammo.magazineAmmo);
		Assert.Equal (30, ammo.totalAmmo);
		Assert.False (scene.builder.reloading);
		Host.SetTouches ();
		scene.Run (0.1f);
		Assert.False (scene.builder.attacking);
		Assert.True (gun.GetCurrentAnimatorStateInfo (0).IsName ("Idle"));
		// The Reload button on a gun that is not empty leaves the animator in Idle.
		scene.Click ("Reload");
		scene.Run (0.1f);
		Assert.True (gun.GetCurrentAnimatorStateInfo (0).IsName ("Idle"));
	}

	[Fact]
	public void HandHitsWhileABlockIsTargetedElseOnce ()
	{
		GameScene scene = GameScene.Load ();
		scene.Look (Stone);
		HandAnimation hand = HandAnimation.instance;
		hand.PlayHandAnimation ();
		// While Stone is targeted, 2.1 seconds of playing count two hand hits.
		scene.Run (2.1f);
		Assert.Equal (2, hand.animationCount);
		hand.StopHandAnimation ();
		scene.Run (GameScene.Frame);
		Assert.Equal (0, hand.animationCount);
		Assert.True (hand.handAnim.GetCurrentAnimatorStateInfo (0).IsName ("Idle"));
		// (0, 20, 2) is a point in empty space. With no block targeted, the hit plays once and the
		// hand returns to Idle with a count of 0.
		scene.Look (new Vector3 (0f, 20f, 2f));
		hand.PlayHandAnimation ();
		scene.Run (0.5f);
		Assert.True (hand.handAnim.GetCurrentAnimatorStateInfo (0).IsName ("HandHit"));
		hand.PlayHandAnimation ();
		scene.Run (0.6f);
		Assert.True (hand.handAnim.GetCurrentAnimatorStateInfo (0).IsName ("Idle"));
		Assert.Equal (0, hand.animationCount);
	}
}
