/*
 * Spawns random loot pickups above a monster, at most once per enable for each of two drop sets.
 * Start loads the item database and the pickup prefab from Resources into static fields shared by
 * every instance. OnEnable clears the two once-only flags. Each drop method rolls an independent
 * die for each item. On each success it instantiates the prefab, attaches a PickUpItem holding the
 * looked-up item, textures the prefab's first child from the icon's name, and places it one unit
 * above this object. Start must have run before either drop method is called, because both use the
 * static fields.
 */
using UnityEngine;

public class MonsterDropItem : MonoBehaviour
{

	/// <summary>
	/// Static, so the first instance to run Start loads the database and every later instance
	/// reuses it.
	/// </summary>
	[SerializeField]	//Grab the ItemDatabase class
	private static ItemDataBaseList itemDatabase;

    /// <summary>
    /// Static like the database, so the prefab is loaded from Resources only once for all
    /// instances.
    /// </summary>
    private static GameObject prefab3DItem;

    /// <summary>
    /// Once-only guards: each drop method sets its own flag, and only OnEnable clears it.
    /// </summary>
    private bool itemsDroppedLeatherMeat;
    private bool itemsDroppedAmmo;

	private void Start()
        {
		// The null check means a value that is already set, by an earlier instance or otherwise,
		// is kept and not reloaded.
		if (itemDatabase == null) {//Check if the ItemDatabase is not assigned
			itemDatabase = (ItemDataBaseList)Resources.Load ("ItemDatabase");
		}

        if (prefab3DItem == null)
        {
            // The `as` cast leaves the field null if the loaded asset is not a GameObject, and
            // Instantiate below would then fail.
            prefab3DItem = Resources.Load("Prefabs/3D Item") as GameObject;
        }
	}

    /// <summary>
    /// OnEnable runs on every enable, so a disabled and re-enabled object can drop again. On the
    /// first enable it runs before Start, when the flags are already false.
    /// </summary>
    void OnEnable()
    {
        itemsDroppedLeatherMeat = false;
        itemsDroppedAmmo = false;
    }

	/// <summary>
	/// Calling this again before the next enable does nothing, so repeated calls cannot spawn
	/// duplicate drops.
	/// </summary>
	public void DropItemLeatherMeat()
    {
        if (!itemsDroppedLeatherMeat)
        {
            //leather
            int randomNum = UnityEngine.Random.Range(0, 10);

            // Range(0, 10) with ints returns 0 to 9, so values 0 to 5 succeed: 6 of 10, a 60%
            // chance.
            if (randomNum <= 5)
            {
                // Instantiate is given no parent, so the clone's local position below is also its
                // world position.
                GameObject pickUpGO1 = Instantiate(prefab3DItem) as GameObject;
                pickUpGO1.AddComponent<PickUpItem>();
                // The item is chosen by a fixed ID in the database; the icon name read next comes
                // from that item.
                pickUpGO1.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(45);
                string TextureName = pickUpGO1.GetComponent<PickUpItem>().item.itemIcon.name;
                // The texture is loaded from "pack2/" plus the icon's name and applied to the
                // prefab's first child. That child must exist and have a Renderer. If the asset is
                // missing, Resources.Load returns null and the cast yields null.
                pickUpGO1.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/"+TextureName) as Texture2D;
                // The monster's local position is copied first, then raised by 1 on y. For
                // example, a monster at (2, 0, 5) spawns its drop at (2, 1, 5).
                pickUpGO1.transform.localPosition = gameObject.transform.localPosition;
                pickUpGO1.transform.localPosition = new Vector3(pickUpGO1.transform.localPosition.x, pickUpGO1.transform.localPosition.y + 1.0f, pickUpGO1.transform.localPosition.z);
            }

            //meat
            int randomNumMeat = UnityEngine.Random.Range(0, 10);

            // This roll is independent of the leather roll, so both, one or neither item may drop:
            // 4 of 10 values (0 to 3) succeed, a 40% chance.
            if (randomNumMeat <= 3)
            {
                GameObject pickUpGO2 = Instantiate(prefab3DItem) as GameObject;
                pickUpGO2.AddComponent<PickUpItem>();
                pickUpGO2.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(47);
                string TextureName2 = pickUpGO2.GetComponent<PickUpItem>().item.itemIcon.name;
                pickUpGO2.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/"+TextureName2) as Texture2D;
                pickUpGO2.transform.localPosition = gameObject.transform.localPosition;
                pickUpGO2.transform.localPosition = new Vector3(pickUpGO2.transform.localPosition.x, pickUpGO2.transform.localPosition.y + 1.0f, pickUpGO2.transform.localPosition.z);
            }

            // Set whether or not anything dropped, so a failed roll is final until the next
            // enable.
            itemsDroppedLeatherMeat = true;
        }
	}

	/// <summary>
	/// This method uses the same spawn steps as the leather and meat drops, but it also sets each
	/// item's itemValue. Its nine rolls are all independent of one another.
	/// </summary>
	public void DropItemAmmo()
    {
        if (!itemsDroppedAmmo)
        {
            //bullet
            int randomNum = UnityEngine.Random.Range(0, 10);

            // Values 0 to 4 of 0 to 9 succeed: a 50% chance.
            if (randomNum <= 4)
            {
                GameObject pickUpGO1 = Instantiate(prefab3DItem) as GameObject;
                pickUpGO1.AddComponent<PickUpItem>();
                pickUpGO1.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(87);
                // Int Range excludes its maximum, so the value is 1 to 7.
                pickUpGO1.GetComponent<PickUpItem>().item.itemValue = UnityEngine.Random.Range(1, 8);
                string TextureName = pickUpGO1.GetComponent<PickUpItem>().item.itemIcon.name;
                pickUpGO1.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/"+TextureName) as Texture2D;
                pickUpGO1.transform.localPosition = gameObject.transform.localPosition;
                pickUpGO1.transform.localPosition = new Vector3(pickUpGO1.transform.localPosition.x, pickUpGO1.transform.localPosition.y + 1.0f, pickUpGO1.transform.localPosition.z);
            }

            //small med kit
            int smallKitNum = UnityEngine.Random.Range(0, 100);

            // Range(0, 100) gives 0 to 99, so `<= 15` succeeds for 16 values: a 16% chance.
            if (smallKitNum <= 15)
            {
                GameObject pickUpGO2 = Instantiate(prefab3DItem) as GameObject;
                pickUpGO2.AddComponent<PickUpItem>();
                pickUpGO2.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(90);
                // The value is 10 to 29, since the maximum of 30 is excluded.
                pickUpGO2.GetComponent<PickUpItem>().item.itemValue = UnityEngine.Random.Range(10, 30);

                string TextureNameSmallKit = pickUpGO2.GetComponent<PickUpItem>().item.itemIcon.name;
                pickUpGO2.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/"+TextureNameSmallKit) as Texture2D;
                pickUpGO2.transform.localPosition = gameObject.transform.localPosition;
                pickUpGO2.transform.localPosition = new Vector3(pickUpGO2.transform.localPosition.x, pickUpGO2.transform.localPosition.y + 1.0f, pickUpGO2.transform.localPosition.z);
            }

            int emptyBottleNum = UnityEngine.Random.Range(0, 100);

            // Values 0 to 30 succeed: 31 of 100, a 31% chance.
            if (emptyBottleNum <= 30)
            {
                GameObject pickUpGO3 = Instantiate(prefab3DItem) as GameObject;
                pickUpGO3.AddComponent<PickUpItem>();
                pickUpGO3.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(92);
                // The value is 10 to 29, the same range as the med kit.
                pickUpGO3.GetComponent<PickUpItem>().item.itemValue = UnityEngine.Random.Range(10, 30);

                string TextureNameBottle = pickUpGO3.GetComponent<PickUpItem>().item.itemIcon.name;
                pickUpGO3.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/"+TextureNameBottle) as Texture2D;
                pickUpGO3.transform.localPosition = gameObject.transform.localPosition;
                pickUpGO3.transform.localPosition = new Vector3(pickUpGO3.transform.localPosition.x, pickUpGO3.transform.localPosition.y + 1.0f, pickUpGO3.transform.localPosition.z);
            }

            int canVegNum = UnityEngine.Random.Range(0, 100);

            // Values 0 to 20 succeed: a 21% chance.
            if (canVegNum <= 20)
            {
                GameObject pickUpGO4 = Instantiate(prefab3DItem) as GameObject;
                pickUpGO4.AddComponent<PickUpItem>();
                pickUpGO4.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(94);
                // The value is 3 to 9.
                pickUpGO4.GetComponent<PickUpItem>().item.itemValue = UnityEngine.Random.Range(3, 10);

                string TextureNameVeg = pickUpGO4.GetComponent<PickUpItem>().item.itemIcon.name;
                pickUpGO4.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/"+TextureNameVeg) as Texture2D;
                pickUpGO4.transform.localPosition = gameObject.transform.localPosition;
                pickUpGO4.transform.localPosition = new Vector3(pickUpGO4.transform.localPosition.x, pickUpGO4.transform.localPosition.y + 1.0f, pickUpGO4.transform.localPosition.z);
            }


            //small hp 5
            int hpNum5 = UnityEngine.Random.Range(0, 100);

            // Values 0 to 3 succeed: a 4% chance.
            if (hpNum5 <= 3)
            {
                GameObject pickUpGO1 = Instantiate(prefab3DItem) as GameObject;
                pickUpGO1.AddComponent<PickUpItem>();
                pickUpGO1.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(88);
                // Unlike the rolls above, this item and the three rare ones after it get a fixed
                // value of 1.
                pickUpGO1.GetComponent<PickUpItem>().item.itemValue = 1;
                string TextureName = pickUpGO1.GetComponent<PickUpItem>().item.itemIcon.name;
                pickUpGO1.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/"+TextureName) as Texture2D;
                pickUpGO1.transform.localPosition = gameObject.transform.localPosition;
                pickUpGO1.transform.localPosition = new Vector3(pickUpGO1.transform.localPosition.x, pickUpGO1.transform.localPosition.y + 1.0f, pickUpGO1.transform.localPosition.z);
            }

            int hpNum25 = UnityEngine.Random.Range(0, 100);

            // Values 0 to 2 succeed: a 3% chance. The next two rolls have the same odds.
            if (hpNum25 <= 2)
            {
                GameObject pickUpGO2 = Instantiate(prefab3DItem) as GameObject;
                pickUpGO2.AddComponent<PickUpItem>();
                pickUpGO2.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(89);
                pickUpGO2.GetComponent<PickUpItem>().item.itemValue = 1;

                string TextureNameSmallKit = pickUpGO2.GetComponent<PickUpItem>().item.itemIcon.name;
                pickUpGO2.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/"+TextureNameSmallKit) as Texture2D;
                pickUpGO2.transform.localPosition = gameObject.transform.localPosition;
                pickUpGO2.transform.localPosition = new Vector3(pickUpGO2.transform.localPosition.x, pickUpGO2.transform.localPosition.y + 1.0f, pickUpGO2.transform.localPosition.z);
            }


            int emptyBottleNum5 = UnityEngine.Random.Range(0, 100);

            // The roll is independent of the earlier bottle roll at 31%, so both bottle items can
            // drop together.
            if (emptyBottleNum5 <= 2)
            {
                GameObject pickUpGO3 = Instantiate(prefab3DItem) as GameObject;
                pickUpGO3.AddComponent<PickUpItem>();
                pickUpGO3.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(91);
                pickUpGO3.GetComponent<PickUpItem>().item.itemValue = 1;

                string TextureNameBottle = pickUpGO3.GetComponent<PickUpItem>().item.itemIcon.name;
                pickUpGO3.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/"+TextureNameBottle) as Texture2D;
                pickUpGO3.transform.localPosition = gameObject.transform.localPosition;
                pickUpGO3.transform.localPosition = new Vector3(pickUpGO3.transform.localPosition.x, pickUpGO3.transform.localPosition.y + 1.0f, pickUpGO3.transform.localPosition.z);
            }

            int canVegNum5 = UnityEngine.Random.Range(0, 100);

            // The roll is independent of the earlier can roll at 21%, so both can items can drop
            // together.
            if (canVegNum5 <= 2)
            {
                GameObject pickUpGO4 = Instantiate(prefab3DItem) as GameObject;
                pickUpGO4.AddComponent<PickUpItem>();
                pickUpGO4.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(93);
                pickUpGO4.GetComponent<PickUpItem>().item.itemValue = 1;

                string TextureNameVeg = pickUpGO4.GetComponent<PickUpItem>().item.itemIcon.name;
                pickUpGO4.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/"+TextureNameVeg) as Texture2D;
                pickUpGO4.transform.localPosition = gameObject.transform.localPosition;
                pickUpGO4.transform.localPosition = new Vector3(pickUpGO4.transform.localPosition.x, pickUpGO4.transform.localPosition.y + 1.0f, pickUpGO4.transform.localPosition.z);
            }
            // Set after all rolls, whatever their outcome, so the ammo set drops at most once per
            // enable.
            itemsDroppedAmmo = true;
        }
	}

}
