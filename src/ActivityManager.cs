/*
 * Shows one child of the Activities object at a time, picked by the activity index SaveManager
 * stores. SaveManager's Awake must run before Init, because Init caches the children in hierarchy
 * order and then shows the stored one. The unlock methods only change the index, so NextActivity
 * must run again to show the new one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivityManager : MonoBehaviour
{
    static ActivityManager _Instance;
    public static ActivityManager Instance { get { return _Instance; } }

    public GameObject Activities;    
    public GameObject[] Activity;
    
    SaveManager saveManager;

    private void Awake()
    {
        if (_Instance != null) { return; }
        _Instance = this;
    }    

    public void Init()
    {
        GetRefferences();
        GetActivites();
        NextActivity();
    }

    void GetRefferences()
    {
        saveManager = SaveManager.Instance;
    }
    void GetActivites()
    {
        Activity = new GameObject[Activities.transform.childCount];

        for (int i = 0; i < Activity.Length; i++) {
            Activity[i] = Activities.transform.GetChild(i).gameObject;
        }
    }
    public void NextActivity()
    {
        for(int i = 0; i < Activity.Length; i++) {
            Activity[i].SetActive(false);
        }
        // The stored index must lie between 0 and childCount - 1; with three children, 3 throws.
        Activity[saveManager.Activity].SetActive(true);
    }
    public void NexActivityUnlock()
    {
        saveManager.Activity++;
    }
    public void NexActivityUnlock(int i)
    {
        saveManager.Activity = i;
    }
}
