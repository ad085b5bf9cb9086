// The host's part, as Unity does it for the main path: the build's scene list, and when a scene
// loads, its objects with the inspector fields their scripts read, blank art and wired events.
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The index order is the build order: LoadScene(0) opens Splash, and Env1 and Env2 are indices
    /// 3 and 4, the numbers used in GameManager.Env and in PlayEnv(3 + level).
    /// </summary>
    public static readonly string[] Names = { "Splash", "MainMenu", "LevelSelection", "Env1", "Env2", "GamePlay" };

    public static void Install()
    {
        SceneManager.scenesInBuild = Names;
        // Install must run before the first LoadScene, or that scene opens empty. Handlers added
        // earlier, such as Program's log of scene names, run before Build for the same load.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
    }

    // Runs frames of 20 ms for the given seconds of play.
    public static void Run(float seconds)
    {
        // The frame count is seconds / 0.02 rounded up, so a partial last frame still runs as a
        // whole frame. The 20 ms step is taken before Time.timeScale, so with timeScale 0 frames
        // still run but game time stands still.
        for (int i = 0; i < Math.Ceiling(seconds / 0.02f); i++)
        {
            Time.RunFrame(0.02f);
        }
    }

    // Presses the named button as a player would: only when it is shown and interactable.
    public static bool Press(string name)
    {
        // Find sees only objects active in the hierarchy, so a button under a hidden panel counts
        // as absent.
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button && button.interactable)
        {
            button.onClick.Invoke();
        }
        // The Button converts to bool: true whenever it was found, even if it is not interactable
        // and so was not clicked.
        return button;
    }

    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        // The object is made active or inactive before AddComponent, so a script added with active
        // false gets no Awake until the object is shown.
        g.SetActive(active);
        return g.AddComponent<T>();
    }

    static GameObject Panel(string name, GameObject parent = null)
    {
        // A hidden object with no script of its own, used for the panels and loading screens that
        // start hidden.
        return Add<Transform>(name, parent, false).gameObject;
    }

    static void Build(string scene)
    {
        // Called with each loaded scene's name; a name not listed here builds nothing.
        switch (scene)
        {
            case "Splash":
                Add<Splash>("Splash");
                Add<Adds>("Adds").SmartBanner = true;
                break;
            case "MainMenu":
                MenuManager menu = Add<MenuManager>("MenuManager");
                menu.loading = Panel("Loading");
                menu.sliderBar = Add<Slider>("Bar");
                Add<Button>("Play").onClick.AddListener(menu.play);
                break;
            case "LevelSelection":
                LevelSelection select = Add<LevelSelection>("LevelSelection");
                select.gameObject.AddComponent<AudioSource>();
                select.levels = new GameObject("Levels").transform;
                select.loading = Panel("Loading");
                select.sliderBar = Add<Slider>("Bar");
                for (int i = 0; i < 2; i++)
                {
                    // Copying i into level gives each button its own index. Level1 calls
                    // PlayLvl(0) then PlayEnv(3), which is Env1 in Names; Level2 calls PlayLvl(1)
                    // then PlayEnv(4).
                    int level = i;
                    Button button = Add<Button>("Level" + (level + 1), select.levels.gameObject);
                    // Both buttons start non-interactable, so Scenes.Press leaves them unclicked
                    // until something sets interactable.
                    button.interactable = false;
                    button.onClick.AddListener(() => select.PlayLvl(level));
                    button.onClick.AddListener(() => select.PlayEnv(3 + level));
                }
                break;
            case "Env1":
            case "Env2":
                Add<EnvLoader>("EnvLoader");
                // _env is non-public, so reflection sets it, here to a single hidden scenery panel
                // named after the scene.
                typeof(Env_Active).GetField("_env", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(Add<Env_Active>("Env_Active"), new[] { Panel(scene + " scenery") });
                break;
            case "GamePlay":
                GameManager game = Add<GameManager>("GameManager");
                game.player = new GameObject("Player");
                game.Car = new GameObject("Car");
                game.WinPanel = Panel("WinPanel");
                game.LosePanel = Panel("LosePanel");
                game.SkipPanel = Panel("SkipPanel");
                game.PausePanel = Panel("PausePanel");
                game.loading = Panel("Loading");
                game.Controls = Add<CanvasGroup>("Controls").gameObject;
                game.CarControls = Add<CanvasGroup>("CarControls").gameObject;
                game.minimap = Add<CanvasGroup>("Minimap");
                game.sliderBar = Add<Slider>("Bar");
                game.objectivesText = Add<TextMeshProUGUI>("Objectives");
                // LevelWinText, DoubleReward and Next sit under the hidden WinPanel, so
                // Press("Next") finds Next only once WinPanel is active.
                game.LevelWinText = Add<TextMeshProUGUI>("LevelWinText", game.WinPanel);
                game.DoubleRewardButton = Add<Button>("DoubleReward", game.WinPanel);
                game.DoubleRewardButton.onClick.AddListener(game.DoubleLevelCash);
                game.nextBtn = Add<Button>("Next", game.WinPanel).gameObject;
                game.nextBtn.GetComponent<Button>().onClick.AddListener(game.Next);
                game.skipBtn = Add<Button>("Skip").gameObject;
                game.Env = new[] { 3, 4 };

                LevelCountManager count = Add<LevelCountManager>("LevelCountManager");
                count.CountText = Add<Text>("Count");
                ActivityManager activities = Add<ActivityManager>("ActivityManager");
                activities.Activities = new GameObject("Activities");
                Activity first = Add<Activity>("Activity1", activities.Activities);
                first.OnInitDelayTimer = 1;
                // Activity1's OnInit sets a target count of 3 and hands the count manager this
                // activity, matching the three hits in Program. Activity2 gets no listeners.
                first.OnInit.AddListener(() => { count.SetMaxCount(3); count.setCurrentActivity(first); });
                Add<Activity>("Activity2", activities.Activities);
                Add<SaveManager>("SaveManager");
                TimelineManager timeline = Add<TimelineManager>("TimelineManager");
                timeline.CutsceneCamera = Add<Camera>("CutsceneCamera");
                timeline.Fade = Add<CanvasGroup>("Fade");
                break;
        }
    }
}
