using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// AdMob interstitials; HeyZapAdscCall keeps this component enabled beside it.
/// </summary>
public class AdManager : MonoBehaviour
{
    public string interstitialID = "admobInterstitialID";
    InterstitialAd interstitial;

    private static AdManager instance = null;

    public static AdManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("AdManager").AddComponent<AdManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Shows the loaded interstitial, then asks for the next one.
    /// </summary>
    public void ShowAdMobInterstitial()
    {
        if (interstitial == null)
        {
            RequestInterstitial();
        }
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialID);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }
}
