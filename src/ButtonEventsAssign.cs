/*
 * Binds one handler to a UI Button. AssignEvents shows the button and replaces its onClick
 * listeners with Events. Events raises OnButtonClick, then the optional ConditionalTriggerEvents,
 * then hides the button, so each assignment gives a single click. The conditional hook can be
 * swapped or cleared at runtime.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonEventsAssign : MonoBehaviour
{
    public Button Button;
    public UnityEvent OnButtonClick;

    [Header("<----- For Specific Conditions ----->")]
    public ConditionalTriggerEvents ConditionalEvents;

    public void AssignEvents()
    {
        if (!Button)
        {
            Debug.LogError("Button Not Assigned");
            return;
        }

        Button.gameObject.SetActive(true);
        // Clearing first stops repeated AssignEvents calls from stacking duplicate handlers.
        Button.onClick.RemoveAllListeners();
        Button.onClick.AddListener(Events);
    }     
     
    void Events()
    {
        if(OnButtonClick != null)
        {
            OnButtonClick.Invoke();
        }
        if (ConditionalEvents)
        {
            ConditionalEvents.OnEvent();
        }
        Button.gameObject.SetActive(false);
    }

    public void AddConditionalEvent(ConditionalTriggerEvents events)
    {
        ConditionalEvents = events;
    }

    public void RemoveConditionalEvent()
    {
        ConditionalEvents = null;
    }
}
