/*
 * Provides static typed wrappers over PlayerPrefs integer keys for activity, unlocked level,
 * environment, character, cash and car status. Each getter reads straight from PlayerPrefs and
 * each setter writes straight to it, so reads always see the newest value and missing keys read as
 * 0. LevelSelection also reads the Activity and UnlockedLevel keys directly.
 */
using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour
{
    public static int ActivityPref
    {
        set { PlayerPrefs.SetInt("Activity", value); }
        get { return PlayerPrefs.GetInt("Activity"); }
    }

    public static int UnlockedActivityPref
    {
        set { PlayerPrefs.SetInt("UnlockedLevel", value); }
        get { return PlayerPrefs.GetInt("UnlockedLevel"); }
    }

    public static int EnvPref
    {
        set { PlayerPrefs.SetInt("CurrentEnv", value); }
        get { return PlayerPrefs.GetInt("CurrentEnv"); }
    }

    public static int CharacterPref
    {
        set { PlayerPrefs.SetInt("CurrentCharacter", value); }
        get { return PlayerPrefs.GetInt("CurrentCharacter"); }
    }

    public static int CashPref
    {
        set { PlayerPrefs.SetInt("Cash", value); }
        get { return PlayerPrefs.GetInt("Cash"); }
    }

    public static int CarStatus
    {
        set { PlayerPrefs.SetInt("status", value); }
        get { return PlayerPrefs.GetInt("status"); }
    }       
}
