/*
 * Saves the chosen colour index under "CurrentColour", then loads level selection asynchronously
 * while a slider shows progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
public class ColourSelection : MonoBehaviour
{
    public Slider sliderBar;
    public GameObject loading;
    void Start()
    {
        
      
    }
    public void SelectColour(int colour)
    {
        PlayerPrefs.SetInt("CurrentColour", colour);
        loading.SetActive(true);
        StartCoroutine(loadScene("LevelSelection"));
    }
    IEnumerator loadScene(string sceneName)
    {
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneName);
        while (!sync.isDone)
        {
            // Progress is divided by 0.99 and clamped to 0..1, e.g. 0.495 shows as 0.5. The bar
            // updates every frame until loading finishes.
            float progress = Mathf.Clamp01(sync.progress / .99f);
            sliderBar.value = progress;

            yield return null;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
