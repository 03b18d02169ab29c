// Stands in for the Core GameKit package's Killable: an enemy's hit points, its death after a delay
// and its despawn back to the pool (deactivation).
using UnityEngine;

public class Killable : MonoBehaviour
{
	/// <summary>
	/// An int setting
	/// </summary>
	public class IntValue
	{
		public int Value;
	}

	public IntValue maxHitPoints = new IntValue ();
	/// <summary>
	/// Hit points left, full again on each enable (each spawn from the pool)
	/// </summary>
	public int currentHitPoints;
	/// <summary>
	/// Seconds of game time from the death to the despawn
	/// </summary>
	public float deathDelay;
	/// <summary>
	/// Told of the death and of the despawn
	/// </summary>
	public KillableListener listener;

	private bool dead;
	private float despawnTime;

	void OnEnable ()
	{
		currentHitPoints = maxHitPoints.Value;
		dead = false;
	}

	/// <summary>
	/// Lowers the hit points; reaching zero starts the death once
	/// </summary>
	public void TakeDamage (int damagePoints)
	{
		if (dead)
			return;
		currentHitPoints -= damagePoints;
		if (currentHitPoints <= 0) {
			currentHitPoints = 0;
			dead = true;
			despawnTime = Time.time + deathDelay;
			if (listener != null)
				listener.DeathDelayStarted (deathDelay);
		}
	}

	void Update ()
	{
		if (dead && Time.time >= despawnTime)
			Despawn (TriggeredSpawner.EventType.Died);
	}

	/// <summary>
	/// Tells the listener and deactivates the object (back to the pool)
	/// </summary>
	public void Despawn (TriggeredSpawner.EventType eType)
	{
		if (listener != null)
			listener.Despawning (eType);
		gameObject.SetActive (false);
	}

	public void DespawnOrRespawn ()
	{
		Despawn (TriggeredSpawner.EventType.None);
	}
}
