/*
 * Starts several ad networks when the object wakes and exposes one public method per network to
 * show an ad. Awake starts Heyzap, prefetches its rewarded ad, caches a Chartboost interstitial
 * and initializes Unity Ads. Start sets the AppLovin key and enables the AdManager component on
 * the same object. The show methods rely on that setup, so they should be called after Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;
using ChartboostSDK;

public class HeyZapAdscCall : MonoBehaviour
{

    // -------------  unity ads ID---------------

    // unity ad
    public string unityAdID;


    private static HeyZapAdscCall instance = null;

    public static HeyZapAdscCall Instance
    {
        get
        {
            // The instance is looked up lazily on first access. FindObjectOfType returns null when
            // none is in the scene, so callers can still get null.
            if (instance == null)
            {
                instance = FindObjectOfType<HeyZapAdscCall>();
            }
            return instance;
        }
    }
    //---------------------------------------


    // Use this for initialization
    void Awake()
    {
        
       
        HeyzapAds.Start("hiyzapAppID", 0);
        // Prefetched so that ShowAdmobeRewardedVideo has a rewarded ad ready to show.
        HZIncentivizedAd.Fetch();
       

        // cache Interstitial ad
        Chartboost.cacheInterstitial(CBLocation.Default);

        // The false argument turns test mode off.
        Advertisement.Initialize(unityAdID, false);
    }
    void Start()
    {

     

        AppLovin.SetSdkKey("applivinID");


        gameObject.GetComponent<AdManager>().enabled=true;
    }


    // Update is called once per frame
    void Update()
    {
     
          // Re-enabled every frame, so disabling AdManager elsewhere lasts at most one frame.
          gameObject.GetComponent<AdManager>().enabled=true;
       
    }

    public void ShowHeyzapInterstitialAd()
    {   
        if(HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();

        }else
        {
            HZInterstitialAd.Show();
        }

    }


    public void ShowAdmobeRewardedVideo()
    {
        HZIncentivizedAd.Show();
    }


    public void ShowAdmobeBannerAd()
    {
        HZBannerAd.show("top"); 
    }


    // handling chartboost
    public void ShowChartboostAd()
    {
             // Shows only an interstitial that is already cached, such as the one cached in Awake.
             // Otherwise nothing happens.
             if (Chartboost.hasInterstitial(CBLocation.Default))
             {
                 Chartboost.showInterstitial(CBLocation.Default);
             }
        
    }


    public void ShowVungleAd()
    {
        Vungle.playAd();
    }


    // calling UnityAd

    public void ShowUnityAd()
    {
        Advertisement.Show();
    }


    // ApplovinAd

    public void ShowApplovinAd()
    {
            AppLovin.ShowInterstitial();
    }



    // mediation suite calling

    public void ShowMediationTest()
    {
        HeyzapAds.ShowMediationTestSuite();
    }
}
