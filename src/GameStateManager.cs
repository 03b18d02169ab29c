/*
 * Pausing is stored only in Time.timeScale, so every reader and writer of IsPause agrees on one
 * value. Awake caches the player's inventory component and the hotbar in static fields, and the
 * IsPause setter depends on them. Pausing slows time almost to a stop, closes any open inventory,
 * character or crafting window and hides the hotbar. Resuming restores normal speed and shows the
 * hotbar. Both then send OnPause or OnResume to components on the manager's GameObject. The Escape
 * key and ClickPause both toggle this state.
 */
using UnityEngine;

public class GameStateManager : MonoBehaviour
{
    private static GameStateManager _manager = null;
	private static PlayerInventory playerInv;
    private static GameObject hotbar;
    /// <summary>
    /// Finds the scene's GameStateManager on first use and caches it as the SendMessage target.
    /// </summary>
    private static GameStateManager manager
    {
        get {
            if ( _manager == null )
            {
                _manager = (GameStateManager)UnityEngine.Object.FindObjectOfType( typeof( GameStateManager ) );
            }
            return _manager;
        }
    }

	void Awake ()
	{
			// Unity's overloaded == treats a destroyed object as null, so these static references
			// are looked up again after a scene reload.
			if (playerInv == null) {
				playerInv = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerInventory> ();
			}
			if (hotbar == null) {
				hotbar = GameObject.FindGameObjectWithTag ("HotBar");
			}
		Physics.IgnoreLayerCollision (9, 13);
		Physics.IgnoreLayerCollision (13, 13);
		Physics.IgnoreLayerCollision (13, 12);
	}

    public static bool IsPause
    {
        // Paused means at or below 0.0001, the value the setter writes; 0.0001 counts as paused,
        // and 1 as playing.
        get{ return Time.timeScale <= 0.0001f;}
        set {

            if (value) {

					Time.timeScale = 0.0001f;
                    if (playerInv.inventory.activeSelf)
                    {
                        playerInv.mainInventory.closeInventory();
                    }
                    if (playerInv.characterSystem.activeSelf)
                    {
                        playerInv.characterSystemInventory.closeInventory();
                    }
                    if (playerInv.craftSystem.activeSelf)
                    {
                        playerInv.craftSystemInventory.closeInventory();
                    }

                    if (hotbar.activeSelf)
                    {
                        hotbar.SetActive(false);
                    }

					}
				if (!value) {
					Time.timeScale = 1;
                    
						hotbar.SetActive (true);
					}
                // The message goes out after timeScale and the windows have changed, so receivers
                // see the new state.
                if (value)
                    manager.SendMessage("OnPause", SendMessageOptions.DontRequireReceiver);
                if (!value)
                    manager.SendMessage("OnResume", SendMessageOptions.DontRequireReceiver);

		}
    }

    public static bool IsPlaying
    {
        get { return !IsPause; }
        set { IsPause = !value; }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            IsPause = !IsPause; 
    }

    public void ClickPause()
    {
        System.GC.Collect ();
        IsPause = !IsPause;

    }
}
