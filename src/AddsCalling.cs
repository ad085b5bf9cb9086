/*
 * Static entry points that other scripts call to show interstitial, rewarded and banner ads,
 * picking the ad network from PlayerPrefs keys written at startup. A nonzero "adspur" value blocks
 * interstitials and banners. "AmazonAds" sends every request to Chartboost. "Show_Ads" picks Unity
 * Ads or AdMob, and "banner" picks where the banner goes.
 */
using UnityEngine;

public class AddsCalling : MonoBehaviour
{
    public static void Show_Ads()
    {
        // Any nonzero "adspur" value returns here, before both the interstitial and the banner
        // step.
        if (PlayerPrefs.GetInt("adspur") != 0)
            return;

        if (PlayerPrefs.GetInt("AmazonAds") == 0)
        {
            if (PlayerPrefs.GetInt("Show_Ads") == 0)
            {
                UnityAdsHelper.ShowAd("video");
            }
            else if (PlayerPrefs.GetInt("Show_Ads") == 1)
            {
                AdmobScript.instance.showInterstitial();
            }
        }
        else
        {
            Amazon_Show_Ads();
        }

        // In banner mode 1, each interstitial call also hides the current banner and shows it
        // again at the top.
        if (PlayerPrefs.GetInt("banner") == 1)
        {
            AdViewTest.instance.Hidee();
            AdViewTest.instance.ShowBannerTop();
        }
    }

    public static void Show_Rewarded_Ads()
    {
        if (PlayerPrefs.GetInt("AmazonAds") == 0)
        {
            RewardedVideoAdTest.instance.ShowRewardedVideo();
        }
        else
        {
            // On Amazon builds, a rewarded request falls back to a Chartboost interstitial.
            Amazon_Show_Ads();
        }
    }

    public static void Show_RatingAndroid()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        GoogleAnalytics.instance.LogScreen("RU");
    }

    public static void Top_Banner()
    {
        if (PlayerPrefs.GetInt("adspur") == 0)
        {
            AdmobScript.BannerTC();
        }
    }

    public static void Pannels_Banner()
    {
        if (PlayerPrefs.GetInt("POP") == 1 && PlayerPrefs.GetInt("adspur") == 0)
        {
            AdmobScript.BannerBL();
        }
    }

    public static void Remove_Banner()
    {
        AdViewTest.instance.Hidee();
    }

    public static void Amazon_Show_Ads()
    {
        // Both branches call showInterstitial. When nothing is cached, it also asks Chartboost to
        // cache the next one.
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else
        {
            Chartboost.showInterstitial(CBLocation.Default);
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
    }
}
