// Stand-in for the Vungle ad SDK: no ad is served here; init only logs.
using UnityEngine;

public static class Vungle
{
	public static void init(string androidAppId, string appleAppId)
	{
		Debug.Log("Vungle stand-in: initialised " + androidAppId + " / " + appleAppId);
	}
}
