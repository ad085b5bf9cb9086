/*
 * Fails the current activity three seconds after an object tagged Player enters this trigger
 * collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraDetection : MonoBehaviour {
    public Activity act;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
             print(col.name);
            // Every entry starts its own delayed call.
            StartCoroutine(gameover());
        }
    }
  IEnumerator   gameover()
    {
        yield return new WaitForSeconds(3);
        print("LevelFailed");
        act.ActivityFailed();
    }
}
