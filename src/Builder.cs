using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builder script : Block selection, place, remove
/// </summary>
public class Builder : MonoBehaviour
{
	// Components
	/// <summary>
	/// Block Data Base
	/// </summary>
	[SerializeField]
	private ItemDataBaseList itemDatabase;
	/// <summary>
	/// Cursor
	/// </summary>
	public GameObject cursor;
	/// <summary>
	/// Camera
	/// </summary>
	private Transform cameraTrans;
	/// <summary>
	/// Hotbar
	/// </summary>
	private GameObject hotBar;
	/// <summary>
	/// Character Collider
	/// </summary>
	private CharacterCollider characterCollider;
	/// <summary>
	/// Map
	/// </summary>
	private Map map;
	
	// Other
	/// <summary>
	/// Selected block
	/// </summary>
	private Block selectedBlock = null;
	/// <summary>
	/// Current block to be removed
	/// </summary>
	private Block currentToBeRemovedBlock = null;
	/// <summary>
	/// Animator reference
	/// </summary>
	private Animator toolAnimator;
	/// <summary>
	/// The tool dur multiplier
	/// </summary>
	private float durMulti;
	/// <summary>
	/// Point at the block to remove
	/// </summary>
	private Vector3i pointAtRemove;
	/// <summary>
	/// If the Remove block button is held or not
	/// </summary>
	private bool blockRemovedButtonHeld = false;
	/// <summary>
	/// The duration of the block to break
	/// </summary>
	private float blockDur = 0f;
	/// <summary>
	/// If the Hit Texture of the Cursor must be reset
	/// </summary>
	private bool resetHitTexture;
	/// <summary>
	/// The Touch point on the screen
	/// </summary>
	private Vector2 touchPoint;
	/// <summary>
	/// Play tool animations
	/// </summary>
	public bool playAnimation;
	/// <summary>
	/// If the long tap gesture has started
	/// </summary>
	public bool longTapStarted = false;
	/// <summary>
	/// TouchID for the Block breaking
	/// </summary>
	private int touchIDBlockBreak;
	/// <summary>
	/// TouchID for the item selection
	/// </summary>
	private int touchIDItemSelect;
	/// <summary>
	/// The block set.
	/// </summary>
	private BlockSet blockSet;
	/// <summary>
	/// The temporary block.
	/// </summary>
	private Block tempBlock;
	/// <summary>
	/// The temporary item.
	/// </summary>
	private GameObject tempItem;
	/// <summary>
	/// The old temporary item.
	/// </summary>
	private GameObject oldTempItem;
	/// <summary>
	/// The images of the Hotbar
	/// </summary>
	private Image[] images;
	/// <summary>
	/// Reference to Tool Animation
	/// </summary>
	private ToolAnimation toolAnim;
	private Vector3i oldPointAtRemove = new Vector3i();
	/// <summary>
	/// If the Cursor is attacking or not
	/// </summary>
	public bool attacking;
	public bool initiateReload;
	public bool reloading;
	/// <summary>
	/// The currently used tool GameObject
	/// </summary>
	public GameObject usedToolGO;
	/// <summary>
	/// If the animation count has been set or not
	/// </summary>
	private bool offsetSet = false;

	/// <summary>
	/// Awake()
	/// </summary>
	void Awake ()
	{
		hotBar = GameObject.FindGameObjectWithTag ("HotBar");
		cameraTrans = GetComponentInChildren<Camera> ().transform;
		characterCollider = GetComponent <CharacterCollider>();
		map = FindObjectOfType (typeof (Map)) as Map;
		blockSet = map.GetBlockSet ();
		// The prefab reference is replaced by its scene copy, so later code always works on the
		// instance.
		cursor = (GameObject)Instantiate (cursor);
		selectedBlock = null;

		//Item Database
		if(itemDatabase == null)
			itemDatabase = (ItemDataBaseList)Resources.Load("ItemDatabase");
	}
	
	void OnEnable(){
		EasyTouch.On_LongTapStart += On_LongTapStart;
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchStart += On_TouchStart;
		EasyTouch.On_TouchUp += On_TouchUp;
		EasyTouch.On_DoubleTap += On_DoubleTap;
		// A quarter second of holding counts as a long tap, which starts block breaking.
		EasyTouch.SetLongTapTime (0.25f);
	}
	void OnDisable(){
		// Handlers are removed on disable and destroy so the static EasyTouch events keep no link
		// to a dead Builder.
		UnsubscribeEvent();
	}
	void OnDestroy(){
		UnsubscribeEvent();
	}
	/// <summary>
	/// Unsubscribe of events
	/// </summary>
	void UnsubscribeEvent(){
		EasyTouch.On_LongTapStart -= On_LongTapStart;
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.On_TouchUp -= On_TouchUp;
		EasyTouch.On_DoubleTap -= On_DoubleTap;
	}

	/// <summary>
	/// Sets the selected block
	/// </summary>
	/// <param name="block">Block.</param>
	public void SetSelectedBlock (Block block)
	{
		selectedBlock = block;
	}

	/// <summary>
	/// Sets the block breaking frame
	/// </summary>
	private void SetBlockBreakingFrame ()
	{
		Material[] mats = cursor.GetComponent<Renderer> ().materials;
		// The crack texture is laid out as a strip of sixteen equal tiles along X.
		float tile = 1f / 16f;
		
		// Stage 0 to 9 of the breaking strip, each a sixteenth of the texture wide; e.g.
		// durability 9, multiplier 0.2 and 20 swings give 4 / 1 = 4, offset 0.25.
		int val = (int)((durMulti * toolAnim.animationCount) / (blockDur / 9f));
		tile *= val;

		foreach (Material mat in mats) {
			// Any material other than the cursor is also cleared whenever the cell under the
			// cursor holds no block.
			if (toolAnim.toolAnim.GetBool (toolAnim.hittingHash) == false && mat.name == "Cursor (Instance)" || GetBlockUnderCursor(true) == null) {
				mat.SetColor ("_Color", new Color (0f, 0f, 0f, 0f));
				mat.SetTextureOffset ("_MainTex", new Vector2 (0, 0));
			}
			if (toolAnim.toolAnim.GetBool (toolAnim.hittingHash) == true && mat.name == "Cursor (Instance)" || GetBlockUnderCursor(true) == null) {
				mat.SetColor ("_Color", new Color (0f, 0f, 0f, 0f));
				mat.SetTextureOffset ("_MainTex", new Vector2 (0, 0));
			}
			// The crack overlay is shown only while the tool is hitting and the cursor sits on a
			// real block.
			if (toolAnim.toolAnim.GetBool (toolAnim.hittingHash) && mat.name == "Cursor (Instance)" && GetBlockUnderCursor(true) != null) {
				mat.SetTextureOffset ("_MainTex", new Vector2 (tile, 0));
				mat.SetColor ("_Color", new Color (1f, 1f, 1f, 1f));
			}

		}

	}

	/// <summary>
	/// Gets the selected block
	/// </summary>
	/// <returns>The selected block.</returns>
	public Block GetSelectedBlock ()
	{
		return selectedBlock;
	}

	/// <summary>
	/// Returns the characteristics based on the type of tool
	/// </summary>
	/// <returns>The tool durability multiplier</returns>
	public float GetToolDurMultiplier (int blockType)
	{
		// The first tag found wins, so the order of these checks decides which tool is used when
		// several tagged objects exist.
		if (GameObject.FindWithTag ("Hand")) {
			usedToolGO = GameObject.FindWithTag ("Hand");
			toolAnimator = usedToolGO.GetComponent<Animator>();
			// Bare hand and guns break every block at the same slow rate of 0.2 per swing.
			return 0.2f;
		} else if (GameObject.FindWithTag ("Pickaxe Tool")) {
			usedToolGO = GameObject.FindWithTag ("Pickaxe Tool");
			toolAnimator = usedToolGO.GetComponent<Animator>();
			return usedToolGO.GetComponent<PickaxeTool>().GetToolProperties(blockType);
		} else if (GameObject.FindWithTag ("Axe Tool")) {
			usedToolGO = GameObject.FindWithTag ("Axe Tool");
			toolAnimator = usedToolGO.GetComponent<Animator>();
			return usedToolGO.GetComponent<AxeTool>().GetToolProperties(blockType);	
		} else if (GameObject.FindWithTag ("Shovel Tool")) {
			usedToolGO = GameObject.FindWithTag ("Shovel Tool");
			toolAnimator = usedToolGO.GetComponent<Animator>();
			return usedToolGO.GetComponent<ShovelTool>().GetToolProperties(blockType);
		} else if (GameObject.FindWithTag ("Gun Tool")) {
			usedToolGO = GameObject.FindWithTag ("Gun Tool");
			toolAnimator = usedToolGO.GetComponent<Animator>();
			return 0.2f;
		} else
			return 0.2f;
	}

	void Update ()
	{
		// Cursor
		Vector3i? cursorPositionNullable = GetCursor (true);
		cursor.SetActive (cursorPositionNullable.HasValue);
		if (cursorPositionNullable.HasValue) {
			cursor.transform.position = cursorPositionNullable.Value;
		}
	}

	/// <summary>
	/// Gets the cursor position
	/// </summary>
	/// <returns>Cursor position</returns>
	/// <param name="inside">Cursor in the block. true=In block false=Selecting outside of the block</param>
	public Vector3i? GetCursor (bool inside)
	{

		// Get point intersection
		Ray ray = cameraTrans.GetComponent<Camera> ().ScreenPointToRay (new Vector3 (Screen.width / 2, Screen.height / 2));
		// Only blocks within 10 units of the camera can be targeted.
		Vector3? pointNullable = MapRayIntersection.Intersection (map, ray, 10f);
		if (!pointNullable.HasValue)
			return null;
		Vector3 point = pointNullable.Value;
		if (inside) {
			// Nudging 0.01 along the ray moves the point into the hit block; nudging back moves it
			// into the empty cell in front, where a new block goes.
			point += ray.direction * 0.01f;
		}
		if (!inside) {
			point -= ray.direction * 0.01f;
		}

		// Convert to 3d Vector int
		int x = Mathf.RoundToInt (point.x);
		int y = Mathf.RoundToInt (point.y);
		int z = Mathf.RoundToInt (point.z);
		return new Vector3i (x, y, z);
	}

	public Block GetBlockUnderCursor (bool inside)
	{
		// The cursor position is truncated, not rounded, which matches only because Update places
		// the cursor on whole coordinates.
		Chunk chunk = map.GetChunk (Chunk.ToChunkPosition (new Vector3i ((int)cursor.transform.position.x, (int)cursor.transform.position.y, (int)cursor.transform.position.z)));
		var data = chunk.GetBlock (Chunk.ToLocalPosition (new Vector3i ((int)cursor.transform.position.x, (int)cursor.transform.position.y, (int)cursor.transform.position.z)));
		if (data.block != null)
			return data.block;
		else
			return null;
	}

	/// <summary>
	/// Gets the character direction and returns it
	/// </summary>
	/// <returns>The block direction.</returns>
	/// <param name="dir">Character Direction Vector.</param>
	private static BlockDirection GetDirection (Vector3 dir)
	{
		// Ties between the Z and X parts go to Z, and a zero part counts as positive.
		if (Mathf.Abs (dir.z) >= Mathf.Abs (dir.x)) {

			if (dir.z >= 0)
				return BlockDirection.Z_PLUS;
			else
				return BlockDirection.Z_MINUS;
				
		} else {

			if (dir.x >= 0)
				return BlockDirection.X_PLUS;
			else
				return BlockDirection.X_MINUS;
		}
	}
	/// <summary>
	/// Places a block
	/// </summary>
	public void PlaceBlock ()
	{
		// Block Trigger
		if (GetCursor (false).HasValue) {

			// A block that would overlap the character's collider is refused.
			bool canBePlaced = !(BlockCharacterCollision.GetContactBlockCharacter (GetCursor (false).Value, transform.position, characterCollider).HasValue);
		
			// Block is selected
			if (selectedBlock == null)
				return;

			// Block is not intersecting character
			if (canBePlaced) {
		
				// Set block
				BlockData newBlock = new BlockData (selectedBlock);
				// The block faces the player, so the direction is taken from the reversed forward
				// vector.
				newBlock.SetDirection (GetDirection (-transform.forward));
				map.SetBlockAndRecompute (newBlock, GetCursor (false).Value);

				this.images = hotBar.GetComponentsInChildren<Image>();

				foreach (Image image in images) {
					// Only the slot tagged as selected loses one item; at zero the slot is
					// destroyed and no block stays selected.
					if (image.gameObject.tag == "SelectedItem") {
						if (image.enabled == true)
							image.transform.parent.GetComponent<ItemOnObject> ().item.itemValue -= 1;
						if (image.transform.parent.GetComponent<ItemOnObject> ().item.itemValue == 0) {
							selectedBlock = null; 
							Destroy (image.transform.parent.gameObject);
						}
					}
				}

			}
		}
	}

	/// <summary>
	/// Raises the long tap start event
	/// </summary>
	/// <param name="gesture">Gesture.</param>
	void On_LongTapStart (Gesture gesture) {
		// UI elements on layer 16 do not block gestures; any other picked UI element cancels the
		// long tap.
		if (gesture.pickedUIElement != null && gesture.pickedUIElement.layer != 16)
			return;
		// Guns shoot on a long tap instead of breaking blocks.
		if (ToolAnimation.instance.gameObjectTag != "Gun Tool") {
			toolAnim = ToolAnimation.instance;
			longTapStarted = true;
			touchIDBlockBreak = gesture.fingerIndex;
		} else if (ToolAnimation.instance.gameObjectTag == "Gun Tool") {
			attacking = true;
		}
	}
	void On_TouchStart(Gesture gesture){
		//If the item at the hotbar is touched
		if (gesture.pickedUIElement != null && gesture.pickedUIElement.transform.parent.tag == "Item") {

			tempItem = gesture.pickedUIElement.transform.parent.gameObject;
			tempBlock = blockSet.GetBlockByID (gesture.pickedUIElement.transform.parent.GetComponent<ItemOnObject> ().item.itemID);
			touchIDItemSelect = gesture.fingerIndex;
				
			// Touching a hotbar item first clears its highlight and the selection; On_TouchUp
			// reselects it if the finger is released on a hotbar slot.
			if (tempItem != null && tempItem.transform.GetChild (1).GetComponent<Image> ().enabled == true) {
				tempItem.transform.GetChild (1).GetComponent<Image> ().enabled = false;
				SetSelectedBlock (null);
			}
		}
	}
	/// <summary>
	/// Raises the touch down event
	/// </summary>
	/// <param name="gesture">Gesture.</param>
	void On_TouchDown(Gesture gesture){
		if (gesture.pickedUIElement != null)
			if (gesture.pickedUIElement.layer != 16 && gesture.pickedUIElement.layer != 0)
				if (touchIDBlockBreak == gesture.fingerIndex && attacking == false && longTapStarted == false)
					if (toolAnim != null)
						if (toolAnim.toolAnim.GetBool (toolAnim.hittingHash) == true) {
							toolAnim.toolAnim.SetBool (toolAnim.hittingHash, false);
							if (currentToBeRemovedBlock != null) {
								currentToBeRemovedBlock = null;
							}
							oldPointAtRemove = new Vector3i();
							toolAnim.StopToolAnimation ();
							toolAnim.toolAnim.SetBool (toolAnim.resetHittingHash, true);
							return;
						}
		// Runs every frame the breaking finger is held after a long tap, for every tool except
		// guns.
		if (longTapStarted && touchIDBlockBreak == gesture.fingerIndex && toolAnim.gameObject.tag != "Gun Tool") {
			
			if (toolAnim.toolAnim.GetBool (toolAnim.resetHittingHash) == true)
				toolAnim.toolAnim.SetBool (toolAnim.resetHittingHash, false);

			playAnimation = true;

			if (GetCursor (true).HasValue) {
				pointAtRemove = GetCursor (true).Value;
			}

		// Damage only builds while the finger stays on the same cell that was recorded when
		// hitting began.
		if (GetCursor (true).HasValue && pointAtRemove == oldPointAtRemove) {
				if (currentToBeRemovedBlock == null) {
					currentToBeRemovedBlock = GetBlockUnderCursor (true);
					if (currentToBeRemovedBlock == null) {
						return;
					}
				}
				blockDur = currentToBeRemovedBlock.durability;
				durMulti = GetToolDurMultiplier (currentToBeRemovedBlock.GetBlockType ());

				// The block breaks once swings times the tool multiplier reach its durability;
				// e.g. durability 2 with a 0.5 multiplier breaks on the fourth swing.
				if ((currentToBeRemovedBlock.durability - toolAnim.animationCount * durMulti) == 0 || (currentToBeRemovedBlock.durability - toolAnim.animationCount * durMulti) < 0) {

					//Create the Item after breaking the block
					if (currentToBeRemovedBlock.blockID != 0) {
						GameObject item = (GameObject)Instantiate (Resources.Load ("Prefabs/3D Item") as GameObject);
						item.transform.position = new Vector3 (pointAtRemove.x, pointAtRemove.y + 0.5f, pointAtRemove.z);
						item.AddComponent<PickUpItem> ();
						item.GetComponent<PickUpItem> ().item = itemDatabase.getItemByID (currentToBeRemovedBlock.blockID);
						item.GetComponent<PickUpItem> ().item.itemValue = 1;

						//Changing Textures
						string itemIconName = item.GetComponent<PickUpItem> ().item.itemIcon.name;
						// The pickup shows the item icon texture of the same name from the pack2
						// resources.
						item.transform.GetChild (0).gameObject.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("pack2/" + itemIconName) as Texture2D;
					}

					//Apple
					if (currentToBeRemovedBlock.GetName () == "Leaves") {
						// Range(0, 10) yields 0 to 9, so the values 0 to 3 give leaves a 4 in 10
						// chance to drop item 86.
						int rand = UnityEngine.Random.Range (0, 10);
						if (rand <= 3) {
							GameObject item = (GameObject)Instantiate (Resources.Load ("Prefabs/3D Item") as GameObject);
							item.transform.position = new Vector3 (pointAtRemove.x, pointAtRemove.y + 0.5f, pointAtRemove.z);
							item.AddComponent<PickUpItem> ();
							item.GetComponent<PickUpItem> ().item = itemDatabase.getItemByID (86);
							item.GetComponent<PickUpItem> ().item.itemValue = 1;
							
							//Changing Textures
							string itemIconName = item.GetComponent<PickUpItem> ().item.itemIcon.name;
							item.transform.GetChild (0).gameObject.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("pack2/" + itemIconName) as Texture2D;
						}
					}

					currentToBeRemovedBlock = null;
					oldPointAtRemove = new Vector3i();
					// An empty BlockData clears the cell and rebuilds its mesh.
					map.SetBlockAndRecompute (new BlockData (), pointAtRemove);
				}
			} else if (!GetCursor (true).HasValue) {
				attacking = true;
				offsetSet = false;
			} else if (GetCursor (true).HasValue && attacking == true && offsetSet == false) {
				// When the cursor comes back onto a block, the swings already played are stored as
				// an offset so they do not count as damage.
				toolAnim.SetAnimationOffset ();
				offsetSet = true;
			}

			//Setting oldPointAtRemove
			if (GetCursor (true).HasValue) {
				// A zero vector means no target is recorded, so a block at the world origin is
				// never kept as a target.
				if (oldPointAtRemove == new Vector3i()) {
					oldPointAtRemove = (Vector3i)GetCursor (true);
				}
			}

			//Resetting if the player clicks on two different blocks
			if (oldPointAtRemove != pointAtRemove) {
				toolAnim.animationCount = 0;
				toolAnim.SetAnimationOffset ();
				currentToBeRemovedBlock = null;
				oldPointAtRemove = new Vector3i();
			}

			SetBlockBreakingFrame ();
		}
	}
	/// <summary>
	/// Raises the touch up event
	/// </summary>
	/// <param name="gesture">Gesture.</param>
	void On_TouchUp(Gesture gesture){
		// Releasing the breaking finger drops the target and resets all swing counters.
		if (touchIDBlockBreak == gesture.fingerIndex) {
			if (currentToBeRemovedBlock != null) {
				currentToBeRemovedBlock = null;
			}
			if (attacking == true)
				attacking = false;
			oldPointAtRemove = new Vector3i();
			playAnimation = false;
			if (toolAnim != null) {
				toolAnim.StopToolAnimation ();
				attacking = false;
				toolAnim.animationCount = 0;
				toolAnim.animationCountOffset = 0;
				toolAnim.toolAnim.SetBool (toolAnim.resetHittingHash, false);
				if (longTapStarted) {
					SetBlockBreakingFrame ();
				longTapStarted = false;
				}
				
			}
		}
		//Set the touched hotbar block as selectedBlock
		if (touchIDItemSelect == gesture.fingerIndex &&
		    gesture.pickedUIElement != null && gesture.pickedUIElement.tag == "Slot" && gesture.pickedUIElement.transform.parent.parent.tag == "HotBar") {
			// An item with no matching block or block ID 0 cannot be selected for placing.
			if (tempBlock != null && tempBlock.blockID != 0) {
				// Only one hotbar item is highlighted at a time, so the previous highlight is
				// turned off.
				if (oldTempItem != null && oldTempItem.transform.GetChild (1).GetComponent<Image> ().enabled == true) {
					oldTempItem.transform.GetChild (1).GetComponent<Image> ().enabled = false;
				}

				oldTempItem = tempItem;
				tempItem.transform.GetChild (1).GetComponent<Image> ().enabled = true;
				SetSelectedBlock (tempBlock);
			}
		}
	}
	/// <summary>
	/// Raises the double tap event
	/// </summary>
	/// <param name="gesture">Gesture.</param>
	void On_DoubleTap(Gesture gesture){
		// The same layer 16 rule as the long tap decides whether a double tap can place a block.
		if (gesture.pickedUIElement != null && gesture.pickedUIElement.layer != 16)
			return;

		PlaceBlock ();
	}

	/// <summary>
	/// Sets Attacking to true
	/// </summary>
	public void Attacking() {
		attacking = true;
	}
	/// <summary>
	/// Sets Attacking to false
	/// </summary>
	public void StopAttacking() {
		attacking = false;
	}
	/// <summary>
	/// Inits the Reload of the Gun
	/// </summary>
	public void Reload() {
		initiateReload = true;
	}
}
