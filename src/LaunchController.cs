/*
 * Writes launch settings into PlayerPrefs for other code to read back by key. Start stores the
 * UnityPro and desktop/mobile flags as 1 or 0, sets up Vungle with per-platform IDs, stores the
 * Unity Ads IDs and starts Unity Ads where supported. It then writes the ad cascade and the bundle
 * identifier. StoreAdOrder turns the inspector's network order into numbered keys, keeping only
 * networks that AdCentral.Networks also lists.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class LaunchController : MonoBehaviour
{
    public enum Studio { TopGame, FreeGame, IxviNex, SurvivalGame, PowerGame };
    public Studio studio;
    public string BundleIdentifier;
    [HideInInspector] public bool desktop = false;
    public bool test = false;
    
    [HideInInspector]
    public bool UnityPro = true;

    
    [System.Serializable]
    private class HeyZapIDs
    {
        public string TopGame = "YOUR_HEYZAP_PUBLISHER_ID";
        public string FreeGame = "YOUR_HEYZAP_PUBLISHER_ID";
        public string IxviNex = "YOUR_HEYZAP_PUBLISHER_ID";
        public string SurvivalGame = "YOUR_HEYZAP_PUBLISHER_ID";
        public string PowerGame = "YOUR_HEYZAP_PUBLISHER_ID";
        public string Default = "YOUR_HEYZAP_PUBLISHER_ID";
    }

    private string HeyzapID;
    [HideInInspector]
    private HeyZapIDs heyZapIDs = new HeyZapIDs();

    [System.Serializable]
    public class VungleIDs
    {
        public string IdForAndroid;
        public string IdForApple;
    }
    public VungleIDs vungleIDs;

    [System.Serializable]
    public class UnityAdsIDs
    {
        public string AppID;
        public string Ad1Retry;
    }
    public UnityAdsIDs unityAdsIDs;

    [System.Serializable]
    public enum Network
    {
        UnityAds, AdColony, HeyZap, HeyZapIntersitital, Vungle
    };
    /// <summary>
    /// The order of this array sets the numbers in the stored "AdNetwork" keys, so reordering it in
    /// the inspector changes which network is tried first.
    /// </summary>
    public Network[] AdCascadeOrder = { Network.UnityAds, Network.AdColony, Network.HeyZap, Network.HeyZapIntersitital, Network.Vungle };

    public void Start()
    {
        if (UnityPro)
        {
            PlayerPrefs.SetInt("UnityPro", 1);
        }
        else
        {
            PlayerPrefs.SetInt("UnityPro", 0);
        }
        //Store Desktop/Mobile info
        if (desktop)
        {
            // The stored value is the inverse of desktop: 0 for desktop builds and 1 otherwise.
            PlayerPrefs.SetInt("MobileDevice", 0);
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetInt("MobileDevice", 1);
            PlayerPrefs.Save();
        }

        //Vunge ID
        Vungle.init(vungleIDs.IdForAndroid, vungleIDs.IdForApple);

        //UnityAds
        PlayerPrefs.SetString("UnityAdsAppID", unityAdsIDs.AppID);
        PlayerPrefs.SetString("UnityAdsAd1Retry", unityAdsIDs.Ad1Retry);
        // The app ID and retry value are stored even when ads are unsupported; the test flag only
        // reaches Initialize.
        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            Advertisement.Initialize(unityAdsIDs.AppID, test);
        }


        //Store Ad Order
        StoreAdOrder();

        //Store BundleID
        PlayerPrefs.SetString("GameBundleIdentifier", BundleIdentifier);
        PlayerPrefs.Save();
    }

    // Update is called once per frame
    void Update()
    {
        // Holding nothing else, one press of P erases every saved key, including those Start
        // wrote, and they stay gone until Start runs again.
        if (Input.GetKeyDown(KeyCode.P))
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
            Debug.Log("PlayerPrefs Cleared");
        }
    }

    private void StoreAdOrder()
    {
        int count = 0;
        foreach (Network network in AdCascadeOrder)
        {
            foreach (string str in AdCentral.Networks)
            {
                // Names are matched as enum text, so with order {Vungle, UnityAds} and both listed
                // in AdCentral.Networks, "AdNetwork0" is Vungle and "AdNetwork1" is UnityAds;
                // unlisted networks are skipped without leaving a gap.
                if (network.ToString() == str)
                {
                    PlayerPrefs.SetString("AdNetwork" + count++, network.ToString());
                }

            }

        }

        // The count of written keys, so readers know where the numbered list ends.
        PlayerPrefs.SetInt("AdNetworkLength", count);
        PlayerPrefs.Save();
    }
}
