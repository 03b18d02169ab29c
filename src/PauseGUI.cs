/*
 * The pause screen reacts to the OnPause and OnResume messages by swapping the pause panel for the
 * crosshair, attack button and movement joystick. It also handles the resume, quit, more-games and
 * restart buttons. Awake finds its objects by name or tag.
 */
using UnityEngine;

public class PauseGUI : MonoBehaviour
{
    private GameObject pausePanel;
    private GameObject crosshair;
    private GameObject recipesWindow;
    private ETCJoystick moveJoystick;
    private GameObject hotbar;
	private GameObject atkPanel;

	public string googlePlayDeveloperID = "Example+Studio";
	private string developerPageTemplate = "https://play.google.com/store/apps/developer?id=";

	private void Awake()
	{
		pausePanel = GameObject.Find("PausePanel");
		recipesWindow = GameObject.Find ("Panel - Recipes");
		crosshair = GameObject.Find("Crosshair");
		atkPanel = GameObject.Find ("AttackButton");
		// GameObject.Find only returns active objects, so the panel has to be active in the scene
		// when Awake runs; it is hidden straight away.
		pausePanel.SetActive(false);
		moveJoystick = GameObject.Find ("Movement Joystick").GetComponent<ETCJoystick> ();
		hotbar = GameObject.FindGameObjectWithTag("HotBar");
	}
	
	private void OnResume()
	{


		pausePanel.SetActive(false);
		moveJoystick.activated = true;
		crosshair.SetActive(true);
		atkPanel.SetActive(true);
	}
	
	private void OnPause()
	{
		// A video ad is requested every time the game pauses.
		AdsManager.AdManager.DisplayVideo ();
		crosshair.SetActive (false);
		pausePanel.SetActive (true);
		moveJoystick.activated = false;
		recipesWindow.SetActive (false);
		atkPanel.SetActive (false);

	}

    public void ClickResume()
    {

        // Goes through the static setter, which restores time and sends OnResume instead of
        // changing the UI here.
        GameStateManager.IsPlaying = true;
    }

    public void ClickQuit()
    {
		Analytics.gua.sendAppScreenHit ("Quit(Menu)");
		moveJoystick.enabled=false;
		LoadingScreen.Loading.LoadLevel("MainMenu");
		// Time.timeScale carries over between scenes, so this resets it to 1 before the next scene
		// starts.
		GameStateManager.IsPlaying = true;
		// The resume above showed the hotbar, crosshair and attack button again, so they are
		// hidden while loading.
		hotbar.SetActive (false);
		crosshair.SetActive (false);
		atkPanel.SetActive (false);

    }
	public void ClickMoreGames()
	{
		Analytics.gua.sendAppScreenHit ("More Games(Pause)");
		AdsManager.AdManager.DisplayInterstitial ();
		// The developer id is appended to the page template to build the address that opens.
		Application.OpenURL (developerPageTemplate + googlePlayDeveloperID);
	}

	public void ClickRestart()
	{
		Analytics.gua.sendAppScreenHit ("Restart(Game Over)");
		AdsManager.AdManager.DisplayInterstitial ();
		Application.LoadLevel ("Game");
	}

}
