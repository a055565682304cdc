/*
 * Shows the main menu: creates the top banner ad only once per run, displays it, requests an
 * interstitial and makes both buttons pulse.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class MainMenuScene : MonoBehaviour
{

    public GameObject playButton;
    public GameObject feedbackButton;
    void Start()
    {
        // The static flag outlives scene loads, so coming back to the menu never creates a second
        // banner.
        if (!MoPubAdUnitIds.isBannerAdCreated)
        {
            MoPub.createBanner(MoPubAdUnitIds._bannerAdUnit, MoPubAdPosition.TopCenter);
            MoPubAdUnitIds.isBannerAdCreated = true;
        }
        MoPub.showBanner(true);

        MoPub.requestInterstitialAd(MoPubAdUnitIds._interstitialAdUnit, string.Empty);

        iTween.ScaleTo(playButton, iTween.Hash(
           "x", 1.3f,
            "y", 1.3f,
           "easeType", iTween.EaseType.linear,
           "loopType", iTween.LoopType.pingPong,
           "time", 0.8f
          ));

        iTween.ScaleTo(feedbackButton, iTween.Hash(
               "x", 1.1f,
                "y", 1.1f,
               "easeType", iTween.EaseType.linear,
               "loopType", iTween.LoopType.pingPong,
               "time", 1.0f
              ));
    }

    void Update()
    {
        // Escape, the Android back key, quits the app from this menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
