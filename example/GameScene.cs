using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the game scene in code, as the Unity scene holds it, runs its frames and
/// turns a player's actions into engine input.
/// </summary>
public class GameScene
{
	/// <summary>
	/// Seconds of one frame
	/// </summary>
	public const float Frame = 0.02f;

	public Map map;
	public WorldGenerator worldGenerator;
	public GameObject player;
	public Builder builder;
	public Transform mainCamera;
	public Dictionary<string, GameObject> tools = new Dictionary<string, GameObject> ();
	public GameObject hotBar;
	public List<GameObject> slots = new List<GameObject> ();
	public PlayerInventory playerInventory;
	public GameObject gameState;
	public GameObject pausePanel;
	public GameObject crosshair;
	public GameObject recipes;
	public GameObject attackButton;
	public ETCJoystick joystick;
	public UpdateAttack attackIcon;
	public GameObject enemy;
	public Killable killable;
	public PositionSpawnedEnemy enemyScript;
	public MonsterDropItem monsterDrops;
	public GameObject healthBar;
	public GameObject itemPrefab;

	/// <summary>
	/// Unloads what was there and builds the scene anew.
	/// </summary>
	public static GameScene Load ()
	{
		Host.UnloadScene ();
		AdsManager.AdManager.asked.Clear ();
		Analytics.screenHits.Clear ();
		Host.SetScreenSize (800, 480);
		GameScene scene = new GameScene ();
		scene.Build ();
		return scene;
	}

	private static GameObject Make (string name, GameObject parent, string tag = "Untagged")
	{
		GameObject go = new GameObject (name);
		go.tag = tag;
		if (parent != null)
			go.transform.SetParent (parent.transform, false);
		return go;
	}

	/// <summary>
	/// Objects whose scripts look others up in Awake are made inactive and woken once all they
	/// need is there.
	/// </summary>
	private static GameObject MakeAsleep (string name, GameObject parent, string tag = "Untagged")
	{
		GameObject go = Make (name, parent, tag);
		go.SetActive (false);
		return go;
	}

	private void Build ()
	{
		// The world: a grass floor on stone from -4 to 4, a few blocks on it, and the ground collider.
		GameObject mapObject = Make ("Map", null);
		map = mapObject.AddComponent<Map> ();
		map.blockSet = (BlockSet)Resources.Load ("BlockSet");
		worldGenerator = mapObject.AddComponent<WorldGenerator> ();
		for (int x = -4; x <= 4; x++)
			for (int z = -4; z <= 4; z++) {
				SetBlock (3, x, 0, z);
				SetBlock (2, x, 1, z);
			}
		SetBlock (3, 0, 2, 2);
		SetBlock (4, 2, 2, 2);
		SetBlock (5, 2, 3, 2);
		SetBlock (9, -2, 2, 2);
		BoxCollider ground = Make ("Ground", null, "Ground").AddComponent<BoxCollider> ();
		ground.center = new Vector3 (0f, 1f, 0f);
		ground.size = new Vector3 (9f, 1f, 9f);

		// The UI: the hotbar with its slots, the inventory panels and the pause menu's parts.
		GameObject canvas = Make ("Canvas", null);
		hotBar = Make ("HotBar", canvas, "HotBar");
		GameObject slotPanel = Make ("Slots", hotBar);
		AddSlot (slotPanel, 1, 3);
		AddSlot (slotPanel, 6, 1);
		AddSlot (slotPanel, 86, 1);
		Make ("Crosshair", canvas);
		Make ("Panel - Recipes", canvas);
		Make ("AttackButton", canvas);
		Make ("PausePanel", canvas);
		joystick = Make ("Movement Joystick", canvas).AddComponent<ETCJoystick> ();
		attackIcon = Make ("AttackIcon", canvas).AddComponent<UpdateAttack> ();
		Make ("Loading Screen", canvas).AddComponent<LoadingScreen> ();
		Make ("Canvas - Enemy Health", null);
		Make ("EasyTouch", null).AddComponent<EasyTouch> ();

		// The prefabs: the block cursor, the item dropped on the ground and the enemy's ragdoll.
		GameObject cursor = MakeAsleep ("Cursor", null);
		cursor.AddComponent<Renderer> ().sharedMaterial = new Material ("Cursor");
		Host.RegisterPrefab (cursor);
		itemPrefab = MakeAsleep ("3D Item", null);
		itemPrefab.AddComponent<BoxCollider> ().size = new Vector3 (0.3f, 0.3f, 0.3f);
		itemPrefab.AddComponent<HoverFollow> ();
		itemPrefab.AddComponent<ItemFade> ();
		itemPrefab.AddComponent<PickupItemTween> ();
		Make ("Quad", itemPrefab).AddComponent<Renderer> ().sharedMaterial = new Material ("Item");
		Host.RegisterPrefab (itemPrefab, "Prefabs/3D Item");
		GameObject ragdoll = MakeAsleep ("Ghoul Ragdoll", null);
		ragdoll.AddComponent<AudioSource> ();
		Make ("Head", ragdoll).AddComponent<Rigidbody> ();
		Make ("Body", ragdoll).AddComponent<Rigidbody> ();
		Host.RegisterPrefab (ragdoll);

		// The player, standing on the grass and looking along +z, with the tools under its camera.
		player = MakeAsleep ("Player", null, "Player");
		player.transform.position = new Vector3 (0f, 2.4f, -2f);
		player.AddComponent<BoxCollider> ().size = new Vector3 (0.8f, 1.8f, 0.8f);
		CharacterCollider characterCollider = player.AddComponent<CharacterCollider> ();
		characterCollider.height = 1.8f;
		characterCollider.radius = 0.4f;
		playerInventory = player.AddComponent<PlayerInventory> ();
		playerInventory.inventory = AddPanel (canvas, "Panel - Inventory", out playerInventory.mainInventory);
		playerInventory.characterSystem = AddPanel (canvas, "Panel - Character", out playerInventory.characterSystemInventory);
		playerInventory.craftSystem = AddPanel (canvas, "Panel - Craft", out playerInventory.craftSystemInventory);
		GameObject cameraObject = Make ("Main Camera", player, "MainCamera");
		cameraObject.transform.localPosition = new Vector3 (0f, 0.7f, 0f);
		cameraObject.AddComponent<Camera> ();
		mainCamera = cameraObject.transform;
		// The arms keep their own animator, driven by HandAnimation alone.
		GameObject arms = Make ("Arms", cameraObject);
		Animator armsAnimator = arms.AddComponent<Animator> ();
		armsAnimator.controller ["Hitting"] = "HandHit";
		armsAnimator.controller ["HitOnce"] = "HandHit";
		arms.AddComponent<HandAnimation> ();
		GameObject hand = AddTool ("Hand", "Hand", "HandHit", 1, 3);
		AddTool ("WoodPickaxe", "Pickaxe Tool", "PickaxeHit", 2, 4).AddComponent<PickaxeTool> ();
		AddTool ("StoneAxe", "Axe Tool", "AxeHit", 3, 6).AddComponent<AxeTool> ();
		AddTool ("IronShovel", "Shovel Tool", "ShovelHit", 2, 5).AddComponent<ShovelTool> ();
		AddTool ("IronSword", "Sword Tool", "SwordHit", 4, 10).AddComponent<SwordWeapon> ();
		GameObject gun = AddTool ("Pistol", "Gun Tool", "Shot", 0, 0);
		AmmoManager ammo = gun.AddComponent<AmmoManager> ();
		ammo.gunID = 88;
		ammo.totalAmmo = 30;
		ammo.magazineAmmo = 0;
		ammo.MaxMagazineAmmo = 10;
		hand.SetActive (true);
		builder = player.AddComponent<Builder> ();
		builder.cursor = cursor;
		player.SetActive (true);

		gameState = MakeAsleep ("GameStateManager", null);
		gameState.AddComponent<GameStateManager> ();
		gameState.AddComponent<PauseGUI> ();
		gameState.SetActive (true);
		pausePanel = Find (canvas, "PausePanel");
		crosshair = Find (canvas, "Crosshair");
		recipes = Find (canvas, "Panel - Recipes");
		attackButton = Find (canvas, "AttackButton");

		// A ghoul in the air above the grass, with its health bar, to be placed on the ground.
		enemy = MakeAsleep ("Ghoul", null, "Enemy");
		enemy.transform.position = new Vector3 (1f, 6f, 1f);
		BoxCollider body = enemy.AddComponent<BoxCollider> ();
		body.center = new Vector3 (0f, 0.9f, 0f);
		body.size = new Vector3 (0.8f, 1.8f, 0.8f);
		enemy.AddComponent<AudioSource> ();
		enemy.AddComponent<AudioSource> ();
		killable = enemy.AddComponent<Killable> ();
		killable.maxHitPoints.Value = 20;
		killable.deathDelay = 1f;
		enemyScript = enemy.AddComponent<PositionSpawnedEnemy> ();
		enemyScript.sourceKillableName = "Ghoul";
		enemyScript.DeadReplacement = ragdoll;
		killable.listener = enemyScript;
		monsterDrops = enemy.AddComponent<MonsterDropItem> ();
		Make ("Head", enemy).transform.localPosition = new Vector3 (0f, 1.6f, 0f);
		Make ("Body", enemy).transform.localPosition = new Vector3 (0f, 0.9f, 0f);
		healthBar = Make ("HealthBar", enemy);
		healthBar.transform.localPosition = new Vector3 (0f, 2.2f, 0f);
		healthBar.transform.localScale = Vector3.zero;
		// The bar starts full, as the scene sets it.
		healthBar.AddComponent<EnergyBarToolkit.EnergyBar> ().valueCurrent = killable.maxHitPoints.Value;
		healthBar.AddComponent<EnergyBarToolkit.EnergyBarFollowObject> ();
		healthBar.AddComponent<EnemyHealthBarManager> ();
		enemy.SetActive (true);
	}

	private void SetBlock (int id, int x, int y, int z)
	{
		map.SetBlockAndRecompute (new BlockData (map.blockSet.GetBlockByID (id)), new Vector3i (x, y, z));
	}

	/// <summary>
	/// A hotbar slot holding an item: its icon is the first child, its highlight the second.
	/// </summary>
	private void AddSlot (GameObject slotPanel, int itemID, int count)
	{
		GameObject slot = Make ("Slot", slotPanel, "Slot");
		slot.AddComponent<Image> ();
		GameObject item = Make ("Item", slot, "Item");
		item.AddComponent<ItemOnObject> ().item = ((ItemDataBaseList)Resources.Load ("ItemDatabase")).getItemByID (itemID);
		item.GetComponent<ItemOnObject> ().item.itemValue = count;
		Make ("Icon", item).AddComponent<Image> ();
		Make ("Highlight", item, "SelectedItem").AddComponent<Image> ().enabled = false;
		slots.Add (slot);
	}

	private static GameObject AddPanel (GameObject canvas, string name, out Inventory inventory)
	{
		GameObject panel = Make (name, canvas);
		inventory = panel.AddComponent<Inventory> ();
		panel.SetActive (false);
		return panel;
	}

	/// <summary>
	/// A tool held in front of the camera, inactive until equipped; its animator hits while
	/// Hitting holds (shoots while Shot holds), once on HitOnce, and reloads on Reload.
	/// </summary>
	private GameObject AddTool (string name, string tag, string hitState, int minDamage, int maxDamage)
	{
		GameObject tool = MakeAsleep (name, mainCamera.gameObject, tag);
		Animator animator = tool.AddComponent<Animator> ();
		animator.controller ["Hitting"] = hitState;
		animator.controller ["HitOnce"] = hitState;
		animator.controller ["Shot"] = "Shot";
		animator.controller ["Reload"] = "Reload";
		tool.AddComponent<AudioSource> ();
		tool.AddComponent<AudioSource> ();
		ToolHitRay hitRay = tool.AddComponent<ToolHitRay> ();
		hitRay.minDamage = minDamage;
		hitRay.maxDamage = maxDamage;
		// The hit animation switches the ray on for each swing.
		hitRay.enabled = false;
		tool.AddComponent<ToolAnimation> ();
		tools [name] = tool;
		return tool;
	}

	private static GameObject Find (GameObject parent, string name)
	{
		return parent.transform.Find (name).gameObject;
	}

	/// <summary>
	/// Runs frames for the seconds given.
	/// </summary>
	public void Run (float seconds)
	{
		for (float t = 0f; t < seconds - Frame / 2; t += Frame)
			Host.Step (Frame);
	}

	/// <summary>
	/// Turns the player toward the point and points the camera at it.
	/// </summary>
	public void Look (Vector3 point)
	{
		Vector3 direction = point - mainCamera.position;
		if (direction.x != 0f || direction.z != 0f)
			player.transform.rotation = Quaternion.LookRotation (new Vector3 (direction.x, 0f, direction.z), Vector3.up);
		mainCamera.LookAt (point);
		Run (Frame);
	}

	/// <summary>
	/// Holds a finger on the world for the seconds given, then lifts it.
	/// </summary>
	public void Hold (float seconds)
	{
		Host.SetTouches (new Touch ());
		Run (seconds);
		Host.SetTouches ();
		Run (Frame);
	}

	public void DoubleTap ()
	{
		for (int tap = 0; tap < 2; tap++) {
			Host.SetTouches (new Touch ());
			Run (2 * Frame);
			Host.SetTouches ();
			Run (2 * Frame);
		}
	}

	/// <summary>
	/// Touches the item of a hotbar slot and releases the finger on the slot.
	/// </summary>
	public void Select (int slotIndex)
	{
		GameObject slot = slots [slotIndex];
		Transform item = slot.transform.Find ("Item");
		Host.SetTouches (new Touch { pickedUIElement = item ? item.GetChild (0).gameObject : slot });
		Run (2 * Frame);
		Host.SetTouches (new Touch { pickedUIElement = slot });
		Run (Frame);
		Host.SetTouches ();
		Run (Frame);
	}

	/// <summary>
	/// Puts the named tool in the player's hand and the others away.
	/// </summary>
	public void Equip (string name)
	{
		foreach (GameObject tool in tools.Values)
			if (tool.name != name)
				tool.SetActive (false);
		tools [name].SetActive (true);
		Run (Frame);
	}

	public GameObject EquippedTool ()
	{
		foreach (GameObject tool in tools.Values)
			if (tool.activeSelf)
				return tool;
		return null;
	}

	/// <summary>
	/// One swing: the hit animation switches the tool's hit ray on and off again.
	/// </summary>
	public void Swing ()
	{
		ToolHitRay hitRay = EquippedTool ().GetComponent<ToolHitRay> ();
		hitRay.enabled = true;
		hitRay.enabled = false;
		Run (Frame);
	}

	/// <summary>
	/// Clicks a UI button: the pause menu's on the game state manager, the attack and reload
	/// buttons' on the builder.
	/// </summary>
	public void Click (string method)
	{
		GameObject target = method == "Attacking" || method == "StopAttacking" || method == "Reload" ? player : gameState;
		target.SendMessage (method);
		Run (Frame);
	}

	/// <summary>
	/// Drops an item from the inventory in front of the player, as the inventory does.
	/// </summary>
	public GameObject DropFromInventory (int itemID)
	{
		GameObject item = (GameObject)Object.Instantiate (itemPrefab, player.transform.position + player.transform.forward * 2f, Quaternion.identity);
		item.AddComponent<PickUpItem> ().item = ((ItemDataBaseList)Resources.Load ("ItemDatabase")).getItemByID (itemID);
		item.AddComponent<DropItem> ();
		return item;
	}
}
