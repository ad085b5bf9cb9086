// Stand-ins for the ad SDKs and the analytics service (not the services): nothing is shown, paid or
// sent. Each call writes one log line naming the SDK, the call and the AddIds id it would take; a
// cache, preload or load keeps a flag that the has/is-ready calls answer from and a show uses up.
using UnityEngine;

public class AdmobScript
{
    public static AdmobScript instance = new AdmobScript();
    public void initAdmob() { Debug.Log("[ad] AdMob initAdmob " + AddIds.AdmobBannerId + " " + AddIds.AdmobInterstitialId); }
    public void showInterstitial() { Debug.Log("[ad] AdMob showInterstitial " + AddIds.AdmobInterstitialId); }
    public static void BannerTC() { Debug.Log("[ad] AdMob BannerTC " + AddIds.AdmobBannerId); }
    public static void BannerBL() { Debug.Log("[ad] AdMob BannerBL " + AddIds.AdmobBannerId); }
}

public static class UnityAdsHelper
{
    public static void ShowAd(string placement) { Debug.Log("[ad] UnityAds ShowAd " + placement + " " + AddIds.UnityAdId); }
}

public class AdViewTest
{
    public static AdViewTest instance = new AdViewTest();
    public void Hidee() { Debug.Log("[ad] FacebookBanner Hidee " + AddIds.FBBanner); }
    public void ShowBannerTop() { Debug.Log("[ad] FacebookBanner ShowBannerTop " + AddIds.FBBanner); }
    public void ShowBannerBottom() { Debug.Log("[ad] FacebookBanner ShowBannerBottom " + AddIds.FBBanner); }
}

public class RewardedVideoAdTest
{
    public static RewardedVideoAdTest instance = new RewardedVideoAdTest();
    public void ShowRewardedVideo() { Debug.Log("[ad] FacebookRewarded ShowRewardedVideo " + AddIds.FBRV); }
}

public class InterstitialAdTest
{
    public static InterstitialAdTest instance = new InterstitialAdTest();
    public void ShowInterstitial() { Debug.Log("[ad] FacebookInterstitial ShowInterstitial " + AddIds.FBInit); }
}

public static class AppLovin
{
    static string sdkKey;
    static bool interstitial, rewarded;

    static bool Call(string call, bool answer = true)
    {
        Debug.Log("[ad] AppLovin " + call + " " + sdkKey);
        return answer;
    }

    public static void SetSdkKey(string key) { sdkKey = key; Call("SetSdkKey"); }
    public static void InitializeSdk() { Call("InitializeSdk"); }
    public static void PreloadInterstitial() { interstitial = Call("PreloadInterstitial"); }
    public static bool HasPreloadedInterstitial() { return Call("HasPreloadedInterstitial", interstitial); }
    public static void ShowInterstitial() { interstitial = !Call("ShowInterstitial"); }
    public static void LoadRewardedInterstitial() { rewarded = Call("LoadRewardedInterstitial"); }
    public static bool IsIncentInterstitialReady() { return Call("IsIncentInterstitialReady", rewarded); }
    public static void ShowRewardedInterstitial() { rewarded = !Call("ShowRewardedInterstitial"); }
}

public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new GoogleAnalytics();
    public void LogScreen(string title) { Debug.Log("[analytics] GoogleAnalytics LogScreen " + title + " " + AddIds.propertyID); }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static bool cached;

        public static void cacheInterstitial(CBLocation location) { cached = true; Debug.Log("[ad] Chartboost cacheInterstitial Default " + AddIds.ChartbostApp); }
        public static bool hasInterstitial(CBLocation location) { Debug.Log("[ad] Chartboost hasInterstitial Default " + AddIds.ChartbostApp); return cached; }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("[ad] Chartboost showInterstitial Default " + (cached ? "" : "(nothing cached) ") + AddIds.ChartbostApp);
            cached = false;
        }
    }
}
