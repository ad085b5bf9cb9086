/*
 * Main-menu helpers: one switches off the Animator and enables a legacy Animation component, and
 * the other two show or hide the info button.
 */
using UnityEngine;

public class MainMenuEvent : MonoBehaviour
{

    public Animator MainMenuAnimator;
    public Animation anim;
    public GameObject infoBtn;
    public void SetPlayButtonAnimation()
    {
        MainMenuAnimator.enabled = false;
        anim.enabled = true;
    }

    public void CloseInfoBtn()
    {
        infoBtn.gameObject.SetActive(false);
    }

    public void ShowInfoBtn()
    {
        infoBtn.gameObject.SetActive(true);
    }
}
