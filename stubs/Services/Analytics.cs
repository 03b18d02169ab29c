// Stands in for the analytics service (Analytics.gua): it sends nothing and only keeps the hits.
using System.Collections.Generic;

/// <summary>
/// Analytics hits
/// </summary>
public class Analytics
{
	public static Analytics gua = new Analytics ();
	/// <summary>
	/// The screen hits asked for, in order
	/// </summary>
	public static List<string> screenHits = new List<string> ();

	public void sendAppScreenHit (string screenName)
	{
		screenHits.Add (screenName);
	}
}
