// Stands in for the Core GameKit package's KillableListener: a component a Killable tells of its
// death and despawn; subclasses override what they need.
using UnityEngine;

public class KillableListener : MonoBehaviour
{
	/// <summary>
	/// Name of the Killable listened to
	/// </summary>
	public string sourceKillableName = string.Empty;

	public virtual void Despawning (TriggeredSpawner.EventType eType)
	{
	}

	public virtual void DeathDelayStarted (float delayTime)
	{
	}
}
