/*
 * Drives an enemy's floating health bar, which is moved at start onto the shared health canvas.
 * Each frame the bar grows into view while the player is within 5 units, or for 3 seconds after
 * damage taken while the player is farther away, and shrinks otherwise. A lastHealth of 0 marks a
 * dead enemy, whose bar shrinks away and is refilled once hidden.
 */
using UnityEngine;
using EnergyBarToolkit;

public class EnemyHealthBarManager : MonoBehaviour {

	private GameObject healthBarsCanvas;
	private GameObject player;
	private GameObject enemy;
	private EnergyBar healthBarScript;
	private EnergyBarFollowObject followObjectScript;
	private Killable enemyKillable;
	private int lastHealth;
	private float targetGrowScale = 0.003898438f;
	private float shrinkSpeed = 0.017f;
	Transform mainCameraTrans;
	private float displayTime;
	private float targetShrinkScale;
	private bool healthVisible;
	private bool displayTimed;

	// Use this for initialization
	void Start () 
	{
		mainCameraTrans = GameObject.Find("Main Camera").transform;
		player = GameObject.Find("Player");
		enemy = transform.parent.gameObject;
		enemyKillable = transform.parent.GetComponent<Killable>();
		followObjectScript = GetComponent<EnergyBarFollowObject>();
		healthBarScript = GetComponent<EnergyBar>();
		healthBarsCanvas = GameObject.Find("Canvas - Enemy Health");
		transform.SetParent(healthBarsCanvas.transform);
		followObjectScript.renderCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		healthBarScript.valueMax = enemyKillable.maxHitPoints.Value;
		lastHealth = enemyKillable.currentHitPoints;
	}
	
	// Update is called once per frame
	void Update () 
	{
		displayTime -= Time.deltaTime;
		if (displayTime <= 0)
		{
			displayTime = 0;
			displayTimed = false;
		}

		// A cached 0 is refreshed from the enemy each frame, so a respawned enemy with full hit
		// points restarts tracking.
		if (lastHealth == 0)
		{
			lastHealth = enemyKillable.currentHitPoints;
			healthBarScript.valueCurrent = enemyKillable.currentHitPoints;
		}

		if (Vector3.Distance(player.transform.position, enemy.transform.position) <= 5 && lastHealth != 0 && enemy.activeSelf && !healthVisible)
		{
			healthVisible = Grow();
		}
		else if (Vector3.Distance(player.transform.position, enemy.transform.position) > 5 && lastHealth != 0 && enemy.activeSelf)
		{
			// A drop while the player is beyond 5 units starts a 3-second display that later hits
			// do not restart until it ends.
			if (enemyKillable.currentHitPoints < lastHealth && !displayTimed)
			{
				displayTimed = true;
				displayTime = 3;
			}
			
			if (displayTime > 0 && !healthVisible)
			{
				healthVisible = Grow();
			}
			else if (displayTime <= 0 && healthVisible)
			{
				Shrink();
			}
		}

		if (enemyKillable.currentHitPoints < lastHealth)
		{			
			healthBarScript.valueCurrent = enemyKillable.currentHitPoints;
			lastHealth = enemyKillable.currentHitPoints;
		}

		// A visible bar shrinks above, or below once the enemy is gone, so it shrinks once a frame.
		if (lastHealth != 0 && displayTime <= 0 && Vector3.Distance(player.transform.position, enemy.transform.position) > 5 && !healthVisible)
		{
			Shrink();
		}

		// Shrink returns true only once the bar reaches its hidden scale, so the refill waits
		// until the bar is out of view.
		if (lastHealth == 0 && Shrink())
		{
			lastHealth = enemyKillable.currentHitPoints;
			healthBarScript.valueCurrent = enemyKillable.currentHitPoints;
		}

		if (!enemy.activeSelf && healthVisible)
		{
			if (Shrink())
			{
				lastHealth = enemyKillable.currentHitPoints;
				healthBarScript.valueCurrent = enemyKillable.currentHitPoints;
			}
		}

		LookAwayFrom(mainCameraTrans.position);
	}

	/// <summary>
	/// Reflects the camera position through the bar. For example, a bar at (0,0,0) and a camera at
	/// (0,0,-10) give (0,0,10), so the bar's forward points away from the camera.
	/// </summary>
	void LookAwayFrom(Vector3 point)
	{  
	     point = 2 * transform.position - point;
	     transform.LookAt(point);  
	}

	/// <summary>
	/// Steps the uniform scale down by shrinkSpeed per second. At or below targetShrinkScale it
	/// snaps there, clears both visibility flags and returns true.
	/// </summary>
	bool Shrink()
	{
		if (transform.localScale.x > targetShrinkScale)
		{
			transform.localScale -= Vector3.one * Time.deltaTime * shrinkSpeed;
		}
		else if (transform.localScale.x <= targetShrinkScale)
		{			
			transform.localScale = new Vector3(targetShrinkScale, targetShrinkScale, targetShrinkScale);
			displayTimed = false;
			healthVisible = false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same step as Shrink, but upward: at 0.017 per second it reaches 0.0039 from zero in about
	/// 0.23 seconds, and returns true on arrival.
	/// </summary>
	bool Grow()
	{
		if (transform.localScale.x < targetGrowScale)
		{
			transform.localScale += Vector3.one * Time.deltaTime * shrinkSpeed;
		}
		else if (transform.localScale.x >= targetGrowScale)
		{
			transform.localScale = new Vector3(targetGrowScale, targetGrowScale, targetGrowScale);
			return true;
		}
		return false;
	}
}
