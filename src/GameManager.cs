/*
 * Coordinates the gameplay scene. Awake publishes the instance singleton that Activity,
 * PlayerDamage and panelControls use, and Start initialises the activity, timeline and save
 * managers. It owns the HUD panels and control overlays, places the player or car on anchor
 * objects, and drives level flow: a win shows the win panel and pays cash after a delay, a failure
 * shows the lose panel, and restart, Next and MainMenu change scenes. Progress is kept in
 * PlayerPrefs through PlayerPrefsManager, and Env maps each activity index to the scene build
 * index that hosts it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public GameObject player;

    public GameObject WinPanel, LosePanel, SkipPanel, PausePanel,Controls,loading;
    public GameObject ObjectivesPanel;
    public GameObject skipBtn,nextBtn;
    public Button infoBtn,DoubleRewardButton;
    public GameObject PlayerCamera;


    public TextMeshProUGUI objectivesText;
    public Slider sliderBar;

    public GameObject Car,CarControls,TrafficSpawner;
    public GameObject CarCamera;

    public TextMeshProUGUI LevelWinText;

    public int[] Env;

    public Color[] colors;
    /// <summary>
    /// Starts at -1 so the first GetColor call returns colors[0].
    /// </summary>
    int CurrentColor = -1;
    public Color GetColor()
    {                
        // Cycles through colors and wraps around: with three colors, calls return indices 0, 1, 2,
        // 0 and so on. An empty array still ends up reading colors[0].
        CurrentColor++;        
        if (CurrentColor == colors.Length)
        {
            CurrentColor = 0;
        }           
        print(CurrentColor);            
        return colors[CurrentColor];
    }

    public CanvasGroup minimap;

    void Awake()
    {
        // Set in Awake so that components reading GameManager.instance in their Start see it.
        instance = this;
    }

    void Start()
    {           
        Init();
        // When the stored activity is 9, the skip and next buttons are hidden.
        if (PlayerPrefsManager.ActivityPref == 9)
        {
            skipBtn.SetActive(false);
            nextBtn.SetActive(false);
        }
        GoogleAnalytics.instance.LogScreen("GamePlay" + PlayerPrefsManager.ActivityPref);
    }

    void Init()
    {
        ActivityManager.Instance.Init();
        TimelineManager.Instance.Init();
        SaveManager.Instance.Init();
    }

    public void Resume()
    {
        // Restores time scale 1, which panelControls.stopTime lowers, and shows all three overlays
        // again.
        Time.timeScale = 1;        
        Controls.GetComponent<CanvasGroup>().alpha = 1;
        CarControls.GetComponent<CanvasGroup>().alpha = 1;        
        minimap.alpha = 1;
        PausePanel.SetActive(false);
    }

    public void SetPositionAndRotation(GameObject dummyPosition)
    {        
        // The player becomes a child of the anchor and follows it from then on. Only the local
        // position is zeroed; rotation is left as it is.
        player.transform.SetParent(dummyPosition.transform);
        player.transform.localPosition = Vector3.zero;        
    }

    public void SetCarPositionAndRotation(GameObject CarDummyPosition)
    {
        Car.transform.SetParent(CarDummyPosition.transform);
        Car.transform.localPosition = Vector3.zero;
        // Unlike the player version, this also resets rotation to match the anchor.
        Car.transform.localRotation = Quaternion.identity;
    }

    public void SetPlayerScale(float val)
    {
        player.transform.localScale = new Vector3(val, val, val);
    }

    public void SetDeathbyGameOver()
    {
        ActivityFailed();
    }

    public void Pause()
    {       
        PausePanel.SetActive(true);
    }

    public void ControlsOff()
    {        
        // Only alpha changes here; the control objects stay active.
        Controls.GetComponent<CanvasGroup>().alpha = 0;
        CarControls.GetComponent<CanvasGroup>().alpha = 0;
        minimap.alpha = 0;
    }

    public void ControlsOn()
    {        
        Controls.GetComponent<CanvasGroup>().alpha = 1;
        CarControls.GetComponent<CanvasGroup>().alpha = 1;
        minimap.alpha = 1;
    }

    public void MainMenu()
    {
        // Time.timeScale carries across scene loads, so it is reset first to keep the next scene
        // from starting slowed.
        Time.timeScale = 1;
        loading.SetActive(true);
        StartCoroutine(loadScene(1));
    }

    public void restart()
    {
        Time.timeScale = 1;
        loading.SetActive(true);
        // Reloads the scene that Env lists for the current activity and records it as the current
        // environment.
        if (PlayerPrefsManager.EnvPref == Env[PlayerPrefsManager.ActivityPref])
        {
            PlayerPrefsManager.EnvPref = Env[PlayerPrefsManager.ActivityPref];
            SceneManager.LoadScene(Env[PlayerPrefsManager.ActivityPref]);
        }
        else
        {
            PlayerPrefsManager.EnvPref = Env[PlayerPrefsManager.ActivityPref];
            SceneManager.LoadScene(Env[PlayerPrefsManager.ActivityPref]);
        }        
    }

    public void Next()
    {
        Time.timeScale = 1;
        // The stored activity is advanced before Env is indexed, so Env needs an entry for the
        // next activity. For example, after activity 3, scene Env[4] is loaded.
        PlayerPrefsManager.ActivityPref++;
        loading.SetActive(true);
        if (PlayerPrefsManager.EnvPref == Env[PlayerPrefsManager.ActivityPref])
        {
            PlayerPrefsManager.EnvPref = Env[PlayerPrefsManager.ActivityPref];
            SceneManager.LoadScene(Env[PlayerPrefsManager.ActivityPref]);
        }
        else
        {
            PlayerPrefsManager.EnvPref = Env[PlayerPrefsManager.ActivityPref];
            SceneManager.LoadScene(Env[PlayerPrefsManager.ActivityPref]);
        }
    }

    public void ActivityComplete()
    {        
        // The win panel appears two seconds later, while the analytics screen is logged
        // immediately.
        StartCoroutine(showWinPanel());
        GoogleAnalytics.instance.LogScreen("ActivityComplete");
    }

    IEnumerator showWinPanel()
    {
        yield return new WaitForSeconds(2);
        // Pays 200 cash on every win. The unlock advances only when the activity just won is the
        // highest unlocked one: winning 2 with 2 unlocked raises the unlock to 3, while replaying
        // 1 leaves it at 3.
        PlayerPrefsManager.CashPref += 200;
        WinPanel.SetActive(true);
        print("ActivityPref ");
        if (PlayerPrefsManager.ActivityPref == PlayerPrefsManager.UnlockedActivityPref)
        {
            PlayerPrefsManager.UnlockedActivityPref++;
        }
    }

    public void ActivityFailed()
    {
        // Failure shows the lose panel at once, with no delay and no cash change.
        LosePanel.SetActive(true);
        GoogleAnalytics.instance.LogScreen("ActivityFailed");
    }

    public void setMapOf(GameObject obj)
    {
        obj.GetComponent<CanvasGroup>().alpha = 1;
    }

    public void SkipLevel()
    {
        try
        {
                       
            Time.timeScale = 1;
            SkipPanel.SetActive(false);
            // Skipping uses the normal win path, including the delayed 200 cash and the unlock
            // step.
            ActivityComplete();
        }
        catch (System.Exception) { }
    }

    public void DontSkipLevel()
    {
        Time.timeScale = 1;
        SkipPanel.gameObject.SetActive(false);
        ControlsOn();
    }

    public void SetObjectivesText(string text)
    {
        StartCoroutine(loadLetter(text));
    }    

    /// <summary>
    /// Types the sentence one character every 0.04 scaled seconds, so a 50-character text takes
    /// about 2 s. The final assignment writes the full sentence.
    /// </summary>
    IEnumerator loadLetter(string sentence)
    {
        objectivesText.text = string.Empty;        
        foreach (char letter in sentence.ToCharArray())
        {            
            objectivesText.text += letter;                        
            yield return new WaitForSeconds(0.04f);
        }
        objectivesText.text = sentence;
        yield return null;
    }

    IEnumerator loadScene(int sceneIndex)
    {
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneIndex);
        while (!sync.isDone)
        {
            // Dividing by 0.99 and clamping keeps the bar in the range 0 to 1. For example, a
            // progress of 0.9 shows about 0.91.
            float progress = Mathf.Clamp01(sync.progress / .99f);
            sliderBar.value = progress;
            yield return null;
        }
    }

    public void DoubleLevelCash()
    {
        try
        {            
            // Adds a second 200 on top of the win payout, shows the total of 400, and hides the
            // button so it cannot be pressed again.
            PlayerPrefsManager.CashPref += 200;
            LevelWinText.text = "400";
            DoubleRewardButton.gameObject.SetActive(false);
        }
        catch (System.Exception) { }
    }

    /// <summary>
    /// Adds c cash (200 by default) after 2 seconds and sets the win text to 400.
    /// </summary>
    IEnumerator giveReward(int c = 200)
    {
        yield return new WaitForSeconds(2);
        print("co");

        PlayerPrefsManager.CashPref += c;
        LevelWinText.text = "400";
    }
}
