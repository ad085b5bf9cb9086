/*
 * Draws a panel of test buttons, only while the loaded scene is named "Test", that trigger each ad
 * path by hand. OnGUI runs on every GUI event, and GUI.Button returns true only on the event in
 * which it is clicked, so each branch fires once per click.
 */
using UnityEngine;


public class admobdemo : MonoBehaviour
{

    void OnGUI()
    {
        if (Application.loadedLevelName == "Test")
        {
            // Rects are screen pixels from the top-left, each 500 by 70 and stacked mostly 75
            // pixels apart.
            if (GUI.Button(new Rect(0, 700, 500, 70), "Show_Ads"))
            {
                AddsCalling.Show_Ads();
            }

            if (GUI.Button(new Rect(0, 775, 500, 70), "Show_Rewarded_Ads"))
            {
                AddsCalling.Show_Rewarded_Ads();
            }

            if (GUI.Button(new Rect(0, 150, 500, 70), "UnityRV"))
            {
                UnityAdsHelper.ShowAd("rewardedVideo");
            }
            if (GUI.Button(new Rect(0, 225, 500, 70), "GA/Amazon"))
            {
                AddsCalling.Amazon_Show_Ads();
                GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
            }

            if (GUI.Button(new Rect(0, 300, 500, 70), "Open Rating Pannel"))
            {
                AddsCalling.Show_RatingAndroid();
            }

            if (GUI.Button(new Rect(0, 375, 500, 70), "Pannel Banner + Applovin + Top FB Banner"))
            {
                AddsCalling.Pannels_Banner();

                AdViewTest.instance.ShowBannerTop();

                // If a rewarded interstitial is ready, it is shown and another is requested at
                // once. Otherwise a preloaded plain interstitial is shown if one exists, and
                // nothing is shown if neither is ready.
                if (AppLovin.IsIncentInterstitialReady())
                {
                    AppLovin.ShowRewardedInterstitial();
                    AppLovin.LoadRewardedInterstitial();
                }
                else if (AppLovin.HasPreloadedInterstitial())
                {
                    AppLovin.ShowInterstitial();
                }

            }

            if (GUI.Button(new Rect(0, 450, 500, 70), "Top Banner + FB Init + Bottom FB Banner"))
            {
                AddsCalling.Top_Banner();

                AdViewTest.instance.ShowBannerBottom();

                InterstitialAdTest.instance.ShowInterstitial();
            }

            if (GUI.Button(new Rect(0, 525, 500, 70), "Load FB Native Scene"))
            {
                // The video is requested first and the native ad scene is loaded straight after,
                // in the same click.
                UnityAdsHelper.ShowAd("video");

                Application.LoadLevel("NativeAdScene");
            }

        }

    }
}
