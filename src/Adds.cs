using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using ChartboostSDK;


/// <summary>
/// Copies the inspector ad settings into PlayerPrefs, where the static AddsCalling methods read
/// them.
/// </summary>
public class Adds : MonoBehaviour
{
    [Header("IsSmart Banner")]
    public bool SmartBanner;

    [Header("IsTopCenter Banner")]
    public bool TopBanner;   //Center Then set ad Position center like top, bottom, left, right

    [Header("AMAZON CHECK")]
    public bool IsAmazon;  //If it is amazon game then set it true

    void Start()
    {
        // Kept alive across scene loads.
        DontDestroyOnLoad(this);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //==========================================================================
        //Do not change/delete these lines otherwise ads will not work
        AppLovin.SetSdkKey("");
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        AppLovin.LoadRewardedInterstitial();

        AdmobScript.instance.initAdmob();
        Chartboost.cacheInterstitial(CBLocation.Default);
        //==========================================================================
    }

    /// <summary>
    /// Awake runs before any Start in the scene, so these prefs are written before the ad SDKs
    /// start.
    /// </summary>
    void Awake()
    {
        // SmartBanner wins if both flags are set. Banner code 1 means smart, 2 means top and 0
        // means neither.
        if (SmartBanner)
        {
            PlayerPrefs.SetInt("banner", 1);
        }
        else if (TopBanner)
        {
            PlayerPrefs.SetInt("banner", 2);
        }
        else
        {
            PlayerPrefs.SetInt("banner", 0);
        }
        if (IsAmazon)
        {
            PlayerPrefs.SetInt("AmazonAds", 1);
        }
        else
        {
            PlayerPrefs.SetInt("AmazonAds", 0);
        }

        // Show_Ads 1 sends Show_Ads to the AdMob interstitial. POP 1 allows Pannels_Banner.
        PlayerPrefs.SetInt("Show_Ads", 1);
        PlayerPrefs.SetInt("POP", 1);
    }
}
