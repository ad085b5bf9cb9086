/*
 * Raises its UnityEvent after a given number of seconds. With a TimerText assigned, it counts down
 * on screen once per frame instead of waiting in one step, and hides the text after firing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

/// <summary> 
///     Triggers the Events after a delay, showing a countdown if a TimerText is assigned
/// </summary>
public class DelayTriggerEvent : MonoBehaviour
{
    public UnityEvent Events;
    public Transform FocusPoint;
    public bool foucsAuto = false;
    public TextMeshProUGUI TimerText;

    public void TriggerEvent(float time)
    {
        StartCoroutine(TriggerEventIEnumerator(time));
    }

    IEnumerator TriggerEventIEnumerator(float time)
    {         
        if (TimerText)
        {             
            float timer = time;
            while(!Mathf.Approximately(timer,0))
            {
                TimerText.gameObject.SetActive(true);
                // MoveTowards steps toward zero by the frame time and lands exactly on 0, which
                // ends the loop. For example, 3 s at 0.02 s frames takes about 150 frames, and
                // "F0" shows whole seconds, so 2.6 displays as "3".
                timer = Mathf.MoveTowards(timer, 0, Time.deltaTime);
                TimerText.text = timer.ToString("F0");
                yield return null;
            }
        }
        else
        {
            yield return new WaitForSeconds(time);
        }

        if (Events != null)
        {
            Events.Invoke();
        }
        if (TimerText)
        {
            TimerText.gameObject.SetActive(false);
        }
    }
}
