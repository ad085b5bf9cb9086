/*
 * Runs the level-select screen. On start it plays its AudioSource and makes level buttons
 * interactable for every index from 0 up to the stored unlocked level, inclusive. PlayLvl records
 * the chosen activity, PlayEnv records the environment and loads that scene asynchronously behind
 * a loading panel, and Back loads build index 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    public Transform levels;
    public GameObject loading;
    public Slider sliderBar;
    public Button playBtn;
    private AudioSource LvlSelectionSound;

    void Start()
    {        
        print(PlayerPrefsManager.CharacterPref);
        Debug.Log("Activity" + PlayerPrefs.GetInt("Activity"));
        Debug.Log("UnlockedLevel" + PlayerPrefs.GetInt("UnlockedLevel"));
        LvlSelectionSound = this.GetComponent<AudioSource>();
        LvlSelectionSound.Play();

        // The bound is inclusive: with UnlockedLevel at 2, children 0, 1 and 2 are enabled, so
        // levels must have at least that many children.
        for (int i = 0; i <= PlayerPrefs.GetInt("UnlockedLevel"); i++)
        {
            levels.GetChild(i).GetComponent<Button>().interactable = true;
        }
        GoogleAnalytics.instance.LogScreen("level Selection");
    }

    public void PlayEnv(int scene)
    {
        loading.SetActive(true);
        PlayerPrefsManager.EnvPref = scene;
        StartCoroutine(loadScene(scene));
        GoogleAnalytics.instance.LogScreen("level Selection");
        
    }

    public void Back()
    {
        loading.SetActive(true);
        StartCoroutine(loadScene(1));
    }

    /// <summary>
    /// Only stores the activity under the same key that PlayerPrefsManager.ActivityPref uses, and
    /// logs it one-based, so lvl 0 logs "1". The scene itself is loaded by PlayEnv.
    /// </summary>
    public void PlayLvl(int lvl)
    {
        PlayerPrefs.SetInt("Activity",lvl);
        AddsCalling.Show_Ads();
        GoogleAnalytics.instance.LogScreen((lvl + 1).ToString());        
    }

    IEnumerator loadScene(int sceneIndex)
    {
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneIndex);
        while (!sync.isDone)
        {
            float progress = Mathf.Clamp01(sync.progress / .99f);
            sliderBar.value = progress;
            yield return null;
        }
    }
}
