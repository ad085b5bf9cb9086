/*
 * Runs one timed activity in a level. The object hides itself on Awake. Each time it is enabled,
 * it caches the GameManager singleton and raises OnInit after OnInitDelayTimer seconds. Completion
 * and failure are reported to GameManager first, which drives the win or lose panels, and then the
 * matching UnityEvent is raised for listeners in the scene.
 */
using UnityEngine.Events;
using UnityEngine;
using System.Collections;

public class Activity : MonoBehaviour
{
    public float OnInitDelayTimer;
    public float OnCompleteDelayTimer;
        
    public UnityEvent OnInit;
    public UnityEvent OnComplete;
    public UnityEvent OnFailed;
    
    GameManager UI;

    public int Cash = 100;

    void Awake()
    {
        // The object is disabled at load, so OnEnable and the whole init sequence run only when
        // something else activates it.
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        // Init must come first so that UI is set before any later ActivityComplete or
        // ActivityFailed call uses it.
        Init(); OnActivityInit();
    }

    void Init()
    {       
        UI = GameManager.instance;           
    }     

    public void OnActivityInit()
    {
        StartCoroutine(OnActivityInitIEnumerator(OnInitDelayTimer));
    }

    IEnumerator OnActivityInitIEnumerator(float timer)
    {
        yield return new WaitForSeconds(timer);
        if (OnInit != null)
        {
            OnInit.Invoke();
        }
    }

    /// <summary>
    /// This is the delayed form of completion. For example, ActivityComplete(1.5f) runs the plain
    /// ActivityComplete after 1.5 scaled seconds.
    /// </summary>
    public void ActivityComplete(float delay)
    {
        StartCoroutine(OnComlpleteIEnumerator(delay));
    }

    IEnumerator OnComlpleteIEnumerator(float delay)
    {
        yield return new WaitForSeconds(delay);
        ActivityComplete();
    }

    public void ActivityComplete()
    {
        // GameManager is notified before OnComplete listeners run, so its delayed win panel is
        // already scheduled by then.
        UI.ActivityComplete();
        if (OnComplete != null)
        {
            OnComplete.Invoke();
        }
    }

    public void ActivityFailed()
    {
        UI.ActivityFailed();
        if (OnFailed != null)
        {
            OnFailed.Invoke();
        }        
    }

    IEnumerator gameover()
    {
        yield return new WaitForSeconds(3);
        UI.ActivityFailed();
    }
}
