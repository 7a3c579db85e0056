/*
 * Sets up the admob wrapper and Unity Ads when the object wakes, and preloads an interstitial,
 * unless the "ADS" preference key exists.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsScript : MonoBehaviour {

    // Use this for initialization
    void Awake () {
        if (!PlayerPrefs.HasKey("ADS"))
        {
            admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
            admob.Admob.Instance().loadInterstitial();
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
    }
}
