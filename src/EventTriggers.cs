/*
 * Fires listeners set in the inspector at two lifecycle points: OnEnableEvent each time the object
 * becomes enabled, and OnStartEvent once before its first frame.
 */
using UnityEngine;
using UnityEngine.Events;

public class EventTriggers : MonoBehaviour
{
    public UnityEvent OnEnableEvent;
    public UnityEvent OnStartEvent;

    #region Methods
    //---------------------------------
    void OnEnable()
    {
        if (OnEnableEvent != null) {
            OnEnableEvent.Invoke();
        }
    }    
    void Start()
    {
        if (OnStartEvent != null) {
            OnStartEvent.Invoke();
        }
    }
    //---------------------------------
    #endregion
}
