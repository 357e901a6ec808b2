// Stand-in for the ad mediation plug-in: Networks names the ad networks that have a stand-in
// here; ShowAd logs the placement and the first network of the stored order.
using UnityEngine;

public static class AdCentral
{
	public static readonly string[] Networks = { "UnityAds", "Vungle" };

	public static void ShowAd(string placement)
	{
		Debug.Log("AdCentral stand-in: ad for " + placement + " from " + PlayerPrefs.GetString("AdNetwork0"));
	}
}
