/*
 * Keeps the screen from sleeping, then loads the MainMenu scene 2.5 seconds after start through a
 * named Invoke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Invoke("loadingMain", 2.5f);
    }    

    void loadingMain()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
