/*
 * On start, loads the GamePlay scene additively so it runs alongside the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnvLoader : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {        
        SceneManager.LoadScene("GamePlay", LoadSceneMode.Additive);
    }
}
