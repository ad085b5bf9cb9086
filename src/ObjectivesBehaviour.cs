/*
 * Shows the objectives panel by setting the Animator's show bool and hides it again after 10
 * scaled seconds. The coroutine is started by name so that StopObjectives can stop it by name and
 * hide the panel at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ObjectivesBehaviour : MonoBehaviour {

    public GameObject objectivesPanel;	
    public void ShowObjectives()
    {
        StartCoroutine("show");
    }

    public void StopObjectives()
    {
        StopCoroutine("show");
        objectivesPanel.GetComponent<Animator>().SetBool("show", false);
    }

    public void CloseObjectives()
    {
        objectivesPanel.GetComponent<Animator>().SetBool("show",false);
    }

    IEnumerator show()
    {
        objectivesPanel.GetComponent<Animator>().SetBool("show", true);        
        yield return new WaitForSeconds(10f);
        objectivesPanel.GetComponent<Animator>().SetBool("show", false);
    }
}
