/*
 * Counts events toward a target and completes the current Activity when count reaches maxCount.
 * SetMaxCount sets the target and the on-screen remaining number. CountCheck also decrements that
 * display, while IncrementHitEvent only counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCountManager : MonoBehaviour
{

    public static LevelCountManager instance;

    public int count = 0;
    
    public int maxCount = 0;
    public Activity CurrentActivity;

    public Text CountText;
    public int maxCountText;

    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    public void setCountText()
    {
        maxCountText--;
        CountText.text = maxCountText.ToString();
    }
    public void IncrementHitEvent()
    {
        count++;
        // Because this is an equality test, completion fires only on the exact call that reaches
        // the target: with maxCount 3, the third call completes and later calls do not.
        // CurrentActivity must be set before that call.
        if (count == maxCount)
        {
            CurrentActivity.ActivityComplete();
        }
    }

    public void SetMaxCount(int count)
    {
        maxCount = count;
        CountText.text = maxCount.ToString();
        maxCountText = maxCount;
    }

    public void setCurrentActivity(Activity actvity)
    {                
        CurrentActivity = actvity;
    }

    public void CountCheck()
    {
        count++;
        setCountText();
        if (count == maxCount)
        {
            CurrentActivity.ActivityComplete();
        }
    }

}
