/*
 * Switches the scene between gameplay and cutscene mode and plays timeline assets through one
 * PlayableDirector. The first instance to wake becomes the static Instance. Init leaves cutscene
 * mode. isTimeLine toggles the cutscene camera, the fade overlay and two object groups in opposite
 * directions. PlayFromTimelines picks a timeline by index, sends out-of-range values to the last
 * entry, and rewires the skip button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;

public class TimelineManager : MonoBehaviour
{
    static TimelineManager _Instance;
    public static TimelineManager Instance { get {
            return _Instance;
        } }

    public Camera CutsceneCamera;
    public CanvasGroup Fade;

    public Button SkipButton;

    public PlayableDirector playableDirector;
    public List<TimelineAsset> Custscens;

    public Cutscene CurrentCutscene;
    public GameObject AllCutscenesAssets;
    public GameObject[] CutscenesShowObject;
    public GameObject[] CutscenesHideObjects;
    public Rigidbody Player;


    private void Awake()
    {
        // Later instances leave _Instance unchanged, so the first to wake is kept.
        if(_Instance==null)
        {
            _Instance = this;
        }  
    }

    public void Init()
    {
        isTimeLine(false);
    }

    void SetAllTimeLineAssets()
    {
        for(int i=0;i< AllCutscenesAssets.transform.childCount; i++)
        {
            AllCutscenesAssets.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void isTimeLine(bool status)
    {
        CutsceneCamera.gameObject.SetActive(status);
        
        // Cutscene mode hides the fade overlay (alpha 0), and leaving it shows the overlay fully
        // (alpha 1).
        if (status)
        {
            Fade.alpha = 0;
        }
        else
        {
            Fade.alpha = 1f;
        }
        for (int i=0;i< CutscenesHideObjects.Length;i++)
        {
            CutscenesHideObjects[i].SetActive(!status);
        }

        for (int i = 0; i < CutscenesShowObject.Length; i++)
        {
            CutscenesShowObject[i].SetActive(status);
        }
    }
    public void PlayFromTimelines(Cutscene CurrentCutscene)
    {
        this.CurrentCutscene = CurrentCutscene;
        // Values at or past the list end fall back to the last timeline: with 3 entries, a value
        // of 5 plays entry 2.
        var Timeline = Custscens.Count <= (int)CurrentCutscene ? Custscens[Custscens.Count - 1] : Custscens[(int)CurrentCutscene];
        playableDirector.Play(Timeline);
        // Clearing first keeps repeated plays from stacking duplicate SkipCutscene listeners.
        SkipButton.onClick.RemoveAllListeners();
        SkipButton.onClick.AddListener(SkipCutscene);
    }
    public void PlayFromTimelines(int index)
    {
        var Timeline = Custscens.Count <= index ? Custscens[Custscens.Count - 1] : Custscens[index];
        playableDirector.Play(Timeline);
        SkipButton.onClick.RemoveAllListeners();
        SkipButton.onClick.AddListener(SkipCutscene);
    }
    public void SkipCutscene()
    {
        // Seeks to 0.1 seconds before the end instead of stopping the director.
        playableDirector.time = playableDirector.duration - .1f;
    }
}
