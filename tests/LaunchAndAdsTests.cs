/*
 * Launch and advertising tests: the Splash scene's start-up, the Adds settings that encode banner
 * choice into prefs, and the AddsCalling routes chosen by the adspur, AmazonAds, Show_Ads, banner
 * and POP prefs. Ad and analytics SDK calls show up only as log lines, so each check sets prefs,
 * clears the log, makes a call and reads Host.Calls, which also empties the log for the next step.
 * The admobdemo panel is driven by faking mouse clicks through Event.current.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchAndAdsTests
{
    [Fact]
    public void Splash_opens_the_main_menu_after_two_and_a_half_seconds_and_keeps_the_ads()
    {
        Host.Open("Splash");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // Opening Splash writes banner 1, AmazonAds 0, Show_Ads 1 and POP 1, and initialises the
        // ad SDKs.
        Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { "banner", "AmazonAds", "Show_Ads", "POP" }.Select(PlayerPrefs.GetInt));
        string calls = Host.Calls();
        Assert.Contains("AppLovin InitializeSdk", calls);
        Assert.Contains("AdMob initAdmob", calls);
        Assert.Contains("Chartboost cacheInterstitial", calls);

        // The main menu opens between 2.3 and 2.7 seconds; the Adds object outlives the load while
        // Splash's own object does not.
        Scenes.Run(2.3f);
        Assert.Equal("Splash", Application.loadedLevelName);
        Scenes.Run(0.4f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(GameObject.Find("Adds"));
        Assert.False(GameObject.Find("Splash"));
    }

    [Theory]
    [InlineData(true, true, true, 1, 1)]
    [InlineData(false, true, false, 2, 0)]
    [InlineData(false, false, false, 0, 0)]
    public void Adds_writes_the_banner_code_with_smart_winning(bool smart, bool top, bool amazon, int banner, int amazonAds)
    {
        Host.Reset();
        // Added inactive so the three flags are set before SetActive(true) wakes the component.
        // The cases show SmartBanner winning with code 1 whatever TopBanner is, top alone giving 2
        // and neither 0, while AmazonAds mirrors IsAmazon.
        Adds adds = Scenes.Add<Adds>("Adds settings", null, false);
        adds.SmartBanner = smart;
        adds.TopBanner = top;
        adds.IsAmazon = amazon;
        adds.gameObject.SetActive(true);
        Assert.Equal(banner, PlayerPrefs.GetInt("banner"));
        Assert.Equal(amazonAds, PlayerPrefs.GetInt("AmazonAds"));
    }

    /// <summary>
    /// Sets the four prefs, clears the log and returns only the lines Show_Ads produced.
    /// </summary>
    static string ShowAds(int adspur, int amazon, int showAds, int banner)
    {
        PlayerPrefs.SetInt("adspur", adspur);
        PlayerPrefs.SetInt("AmazonAds", amazon);
        PlayerPrefs.SetInt("Show_Ads", showAds);
        PlayerPrefs.SetInt("banner", banner);
        Host.Log.Clear();
        AddsCalling.Show_Ads();
        return Host.Calls();
    }

    [Fact]
    public void Show_Ads_takes_the_path_the_prefs_name()
    {
        Host.Reset();
        // adspur 1 shows nothing; otherwise Show_Ads 0 picks a Unity video, 1 an AdMob
        // interstitial and 2 nothing, AmazonAds 1 routes to Chartboost, and banner 1 adds a
        // Facebook banner hidden and then shown at the top as the last two calls.
        Assert.Equal("", ShowAds(1, 0, 1, 1));
        Assert.StartsWith("[ad] UnityAds ShowAd video", ShowAds(0, 0, 0, 0));
        Assert.StartsWith("[ad] AdMob showInterstitial", ShowAds(0, 0, 1, 0));
        Assert.Equal("", ShowAds(0, 0, 2, 0));
        Assert.Contains("Chartboost showInterstitial", ShowAds(0, 1, 1, 0));
        string smart = ShowAds(0, 0, 1, 1);
        Assert.Contains("AdMob showInterstitial", smart);
        Assert.EndsWith("FacebookBanner Hidee YOUR_FACEBOOK_BANNER_PLACEMENT_ID\n[ad] FacebookBanner ShowBannerTop YOUR_FACEBOOK_BANNER_PLACEMENT_ID", smart);
    }

    [Fact]
    public void The_other_ad_calls_follow_their_prefs()
    {
        Host.Reset();
        // Rewarded ads go to Facebook unless AmazonAds is 1, which shows a Chartboost interstitial
        // instead.
        AddsCalling.Show_Rewarded_Ads();
        Assert.StartsWith("[ad] FacebookRewarded ShowRewardedVideo", Host.Calls());
        PlayerPrefs.SetInt("AmazonAds", 1);
        AddsCalling.Show_Rewarded_Ads();
        Assert.Contains("Chartboost showInterstitial", Host.Calls());

        // With POP 1 the top and panel banners log AdMob BannerTC and BannerBL; adspur 1 silences
        // both, and with adspur back to 0 but POP 0 the panel banner stays silent.
        PlayerPrefs.SetInt("POP", 1);
        AddsCalling.Top_Banner();
        AddsCalling.Pannels_Banner();
        Assert.Equal("[ad] AdMob BannerTC YOUR_ADMOB_BANNER_ID\n[ad] AdMob BannerBL YOUR_ADMOB_BANNER_ID", Host.Calls());
        PlayerPrefs.SetInt("adspur", 1);
        AddsCalling.Top_Banner();
        AddsCalling.Pannels_Banner();
        PlayerPrefs.SetInt("adspur", 0);
        PlayerPrefs.SetInt("POP", 0);
        AddsCalling.Pannels_Banner();
        Assert.Equal("", Host.Calls());

        AddsCalling.Remove_Banner();
        Assert.StartsWith("[ad] FacebookBanner Hidee", Host.Calls());
        // The rating call opens the store page for Application.identifier and logs the RU screen.
        AddsCalling.Show_RatingAndroid();
        Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier
            + "\n[analytics] GoogleAnalytics LogScreen RU YOUR_ANALYTICS_PROPERTY_ID", Host.Calls());
    }

    [Fact]
    public void Amazon_ads_show_and_cache_again_only_when_nothing_was_cached()
    {
        Host.Reset();
        // One interstitial is cached first, so the first show uses it without caching; the second
        // finds nothing cached and caches again as its last call.
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        Host.Log.Clear();
        AddsCalling.Amazon_Show_Ads();
        Assert.DoesNotContain("cacheInterstitial", Host.Calls());
        AddsCalling.Amazon_Show_Ads();
        string calls = Host.Calls();
        Assert.Contains("showInterstitial Default (nothing cached)", calls);
        Assert.EndsWith("cacheInterstitial Default YOUR_CHARTBOOST_APP_ID", calls);
    }

    [Fact]
    public void Ad_test_panel_fires_each_path_only_in_the_Test_scene()
    {
        Host.Reset();
        new GameObject("panel").AddComponent<admobdemo>();
        // In the Test scene each click fires one path: 700 a Unity video, 775 Facebook rewarded,
        // 150 a Unity rewarded video, 225 and 300 analytics screens.
        Click(700);
        Assert.StartsWith("[ad] UnityAds ShowAd video", Host.Calls());
        Click(775);
        Assert.Contains("FacebookRewarded ShowRewardedVideo", Host.Calls());
        Click(150);
        Assert.StartsWith("[ad] UnityAds ShowAd rewardedVideo", Host.Calls());
        Click(225);
        Assert.EndsWith("LogScreen Test YOUR_ANALYTICS_PROPERTY_ID", Host.Calls());
        Click(300);
        Assert.Contains("LogScreen RU", Host.Calls());
        // POP 1 and a loaded AppLovin rewarded interstitial are set up first so the 375 click logs
        // AdMob BannerBL and shows that ad.
        PlayerPrefs.SetInt("POP", 1);
        AppLovin.LoadRewardedInterstitial();
        Host.Log.Clear();
        Click(375);
        string calls = Host.Calls();
        Assert.Contains("AdMob BannerBL", calls);
        Assert.Contains("AppLovin ShowRewardedInterstitial", calls);
        Click(450);
        calls = Host.Calls();
        Assert.Contains("AdMob BannerTC", calls);
        Assert.Contains("FacebookInterstitial ShowInterstitial", calls);
        // 525 shows a Unity video and loads NativeAdScene on the next frame.
        Click(525);
        Assert.StartsWith("[ad] UnityAds ShowAd video", Host.Calls());
        Time.RunFrame(0.02f);
        Assert.Equal("NativeAdScene", Application.loadedLevelName);

        // A fresh panel outside the Test scene ignores the same click.
        new GameObject("panel").AddComponent<admobdemo>();
        Click(700);
        Assert.Equal("", Host.Calls());
    }

    static void Click(float y)
    {
        // Fakes a mouse-down at x 10 and y + 10, then runs a frame so the panel handles it; each y
        // the tests pass selects one button.
        Event.current = new Event { type = EventType.MouseDown, mousePosition = new Vector2(10, y + 10) };
        Time.RunFrame(0.02f);
    }
}
