/*
 * Drives the open bool of the Animator on this object: the target opens every time the object is
 * enabled, and CloseTarget closes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TargetsAnimatorController : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<Animator>().SetBool("open", true);
    }

    IEnumerator animWait()
    {
        yield return new WaitForSeconds(2);
        GetComponent<Animator>().SetBool("open", true);
    }

    public void CloseTarget()
    {
        GetComponent<Animator>().SetBool("open", false);
    }
}
