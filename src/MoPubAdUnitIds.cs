/*
 * Holds static banner and interstitial ad unit ID strings plus a banner-created flag, shared by
 * every script without needing an instance.
 */
using UnityEngine;
using SimpleJSON;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MoPubAdUnitIds : MonoBehaviour {
    /// <summary>
    /// Being static, it starts false and keeps its value across scene loads.
    /// </summary>
    public static bool isBannerAdCreated;
    public static string _bannerAdUnit = "YOUR_BANNER_AD_UNIT_ID";
    public static string _interstitialAdUnit = "YOUR_INTERSTITIAL_AD_UNIT_ID";
}
