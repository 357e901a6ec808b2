// Stand-in for the Unity Ads SDK: no ad is served here; Initialize only logs.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool allowPrecache;

		public static void Initialize(string appId, bool testMode)
		{
			Debug.Log("Unity Ads stand-in: initialised " + appId + (testMode ? " in test mode" : ""));
		}
	}
}
