/*
 * While an object tagged Player is inside this trigger, sets the Open bool on the first Animator
 * found on this object or its children, and clears the bool on exit.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {            
            GetComponentInChildren<Animator>().SetBool("Open", true);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {            
            GetComponentInChildren<Animator>().SetBool("Open", false);
        }
    }
}
