/*
 * Holds ad-network and analytics identifiers as class-level strings, so other code can read them
 * without an instance of this MonoBehaviour.
 */
using UnityEngine;

public class AddIds : MonoBehaviour {
	/// <summary>
	/// The two Chartboost values are constants, fixed at compile time and copied into any code that
	/// reads them; the other identifiers are static fields that can be reassigned at runtime.
	/// </summary>
	public const string ChartbostApp = "YOUR_CHARTBOOST_APP_ID";
	public const string ChartboostSig = "YOUR_CHARTBOOST_APP_SIGNATURE";

	public static string AdmobBannerId =  "YOUR_ADMOB_BANNER_ID";
	public static string AdmobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
	public static string UnityAdId = "YOUR_UNITY_ADS_GAME_ID";

    //Facebook banner ID 
    public static string FBBanner = "YOUR_FACEBOOK_BANNER_PLACEMENT_ID";
    public static string FBInit = "YOUR_FACEBOOK_INIT_PLACEMENT_ID";
    //Facebook native ad ID
    public static string FBNative = "YOUR_FACEBOOK_NATIVE_PLACEMENT_ID";
    //Facebook video ad ID
    public static string FBRV = "";

	public static string propertyID = "YOUR_ANALYTICS_PROPERTY_ID";
}
