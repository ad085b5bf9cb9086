/*
 * Exposes OnTriggerEvent through the public OnEvent method, so a button or another event can fire
 * the listeners set in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class ConditionalTriggerEvents : MonoBehaviour
{
    public UnityEvent OnTriggerEvent;

    #region Methods
    //---------------------------------
    public void OnEvent()
    {
        if (OnTriggerEvent != null) {
            OnTriggerEvent.Invoke();
        }
    }
    //---------------------------------
    #endregion
}
