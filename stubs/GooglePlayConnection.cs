// Stand-in for the Google Play sign-in plug-in: sign-in is not available here, so connect never
// signs in.
using UnityEngine;

namespace UnionAssets.FLE
{
	public class GooglePlayConnection
	{
		public static readonly GooglePlayConnection instance = new GooglePlayConnection();

		public void connect()
		{
			Debug.Log("Google Play stand-in: sign-in is not available here");
		}
	}
}
