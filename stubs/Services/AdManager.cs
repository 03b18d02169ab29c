// Stands in for the ad service (AdsManager.AdManager): it shows no ad and only keeps what was asked.
using System.Collections.Generic;

namespace AdsManager
{
	/// <summary>
	/// Ad requests
	/// </summary>
	public class AdManager
	{
		/// <summary>
		/// The ads asked for, in order: "Video" or "Interstitial"
		/// </summary>
		public static List<string> asked = new List<string> ();

		public static void DisplayVideo ()
		{
			asked.Add ("Video");
		}

		public static void DisplayInterstitial ()
		{
			asked.Add ("Interstitial");
		}
	}
}
