// Stands in for the Core GameKit package's TriggeredSpawner, of which only its event kinds are used.
public static class TriggeredSpawner
{
	/// <summary>
	/// Why a Killable despawns: None when code asks for it, Invisible, Died after a death delay
	/// </summary>
	public enum EventType
	{
		None,
		Invisible,
		Died
	}
}
