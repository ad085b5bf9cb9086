/*
 * Keeps the first instance as the shared one and stores the activity index and cash in
 * PlayerPrefs. Every get or set goes straight to PlayerPrefs, and a key that was never set reads
 * as 0.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    static SaveManager _Instance;
    public static SaveManager Instance { get { return _Instance; } }

    #region Unity Methods
    //---------------------------------
    void Awake()
    {
        if (_Instance != null) { return; }
        _Instance = this;
    }
    //---------------------------------
    #endregion

    #region My Methods
    //---------------------------------    
    public int Activity { 
        get { return PlayerPrefs.GetInt("Activity"); }
        set { PlayerPrefs.SetInt("Activity", value); }
    }
    public int Cash {
        get { return PlayerPrefs.GetInt("Cash"); }
        // Adds the value to the stored amount: with 50 stored, Cash = 20 stores 70.
        set { PlayerPrefs.SetInt("Cash", Cash + value); }
    }

    public void Init()
    {

    }
    //---------------------------------
    #endregion
}
