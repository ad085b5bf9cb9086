using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Additive load keeps this scene's objects alive alongside the GamePlay scene.
        SceneManager.LoadScene("GamePlay", LoadSceneMode.Additive);
    }    
}
