/*
 * Handles main-menu actions. Start restores normal time and logs the screen, play loads
 * LevelSelection asynchronously with a progress bar, two buttons open external pages, rateUs calls
 * AddsCalling, and setSensitivity stores the slider value in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public GameObject loading;
    public GameObject settingsPanel;
    public Slider SensitivitSlider;
    public GameObject Environment;
    public Slider sliderBar;
    // Use this for initialization
    void Start()
    {                
        // Time.timeScale persists across scene loads, so it is reset here in case the previous
        // scene lowered it.
        Time.timeScale = 1;
        GoogleAnalytics.instance.LogScreen("Main Menu");
    }

    public void play()
    {
        loading.SetActive(true);
        StartCoroutine(loadScene("LevelSelection"));
        AddsCalling.Amazon_Show_Ads();
    }
    public void moreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");

    }
    public void rateUs()
    {
        AddsCalling.Show_RatingAndroid();
    }
    public void PrivacyPolicy()
    {
        Application.OpenURL("https://docs.google.com/document/d/EXAMPLE_DOCUMENT_ID/edit");
    }

    public void setSensitivity()
    {
        // Writes the slider's current value on every call, so calling it on each slider change
        // keeps the stored value in step.
        PlayerPrefs.SetFloat("Sensitivity", SensitivitSlider.value);
    }

    IEnumerator loadScene(string sceneName)
    {
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneName);
        while (!sync.isDone)
        {
            float progress = Mathf.Clamp01(sync.progress / .99f);
            sliderBar.value = progress;
            yield return null;
        }
    }
}
