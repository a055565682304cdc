// Plain stand-in for the MoPub and Google Mobile Ads services: each call prints what it was asked
// and no ad is shown or loaded.
using UnityEngine;

public enum MoPubAdPosition { TopCenter }

public static class MoPub
{
    public static void createBanner(string adUnitId, MoPubAdPosition position) =>
        Debug.Log("MoPub.createBanner " + adUnitId + " " + position);

    public static void showBanner(bool shouldShow) => Debug.Log("MoPub.showBanner " + shouldShow);

    public static void requestInterstitialAd(string adUnitId, string keywords) =>
        Debug.Log("MoPub.requestInterstitialAd " + adUnitId + " " + keywords);
}

namespace GoogleMobileAds.Api { }
