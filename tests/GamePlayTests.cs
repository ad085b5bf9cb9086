/*
 * Game-play tests: each starts from cleared prefs through Host.Reset or Host.Open, loads an
 * environment scene, moves the simulated clock with Time.RunFrame or Scenes.Run, then checks
 * GameManager, ActivityManager, LevelCountManager and PlayerPrefsManager state and the log lines
 * that Host.Calls returns and clears. Timings are pinned by pairs of runs, one just short of a
 * delay and one just past it, such as 1.9 then 0.2 seconds for a win that lands at about 2. The
 * scene machinery and game objects are static, so the tests rely on each one resetting first and
 * on Host turning off parallel runs.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GamePlayTests
{
    /// <summary>
    /// Opens Env1 from a reset and runs one more 0.02 second frame, because GameManager only exists
    /// after that second frame (see the first test).
    /// </summary>
    static GameManager Level1()
    {
        Host.Open("Env1");
        Time.RunFrame(0.02f);
        return GameManager.instance;
    }

    /// <summary>
    /// Sums the alpha of the on-foot controls, car controls and minimap groups, so 0 means all
    /// three are hidden and 3 means all are fully shown.
    /// </summary>
    static float Controls(GameManager game)
    {
        return game.Controls.GetComponent<CanvasGroup>().alpha + game.CarControls.GetComponent<CanvasGroup>().alpha + game.minimap.alpha;
    }

    static GameObject[] Activities()
    {
        return ActivityManager.Instance.Activity;
    }

    [Fact]
    public void Environment_adds_GamePlay_and_turns_its_scenery_on()
    {
        Host.Open("Env1");
        Assert.True(GameObject.Find("Env1 scenery"));
        // Right after Env1 loads its scenery is present but GameManager is not yet; it appears
        // only once another frame has run.
        Assert.False(GameManager.instance);
        Time.RunFrame(0.02f);
        Assert.True(GameManager.instance);
        Assert.True(GameObject.Find("EnvLoader"));
        Assert.Equal("Env1", Application.loadedLevelName);

        Host.Reset();
        // From an empty scene, a SceneLoader component alone also ends with a GameManager, and its
        // own object is still found after the load.
        Scenes.Add<SceneLoader>("SceneLoader");
        Scenes.Run(0.04f);
        Assert.True(GameManager.instance && GameObject.Find("SceneLoader"));
    }

    [Fact]
    public void GamePlay_shows_only_the_saved_activity_and_fires_its_OnInit_after_its_delay()
    {
        GameManager game = Level1();
        // Reset leaves the saved activity at 0, so only the first activity is shown.
        Assert.True(Activities()[0].activeSelf);
        Assert.False(Activities()[1].activeSelf);
        Assert.False(TimelineManager.Instance.CutsceneCamera.gameObject.activeSelf);
        Assert.Equal(1, TimelineManager.Instance.Fade.alpha);
        Assert.True(game.skipBtn.activeSelf && game.nextBtn.activeSelf);
        Assert.Contains("LogScreen GamePlay0 ", Host.Calls());
        // maxCount stays 0 until OnInit fires and becomes 3 between the 0.9 and 1.1 second marks,
        // which pins the first activity's delay.
        Scenes.Run(0.9f);
        Assert.Equal(0, LevelCountManager.instance.maxCount);
        Scenes.Run(0.2f);
        Assert.Equal(3, LevelCountManager.instance.maxCount);

        // With no argument NexActivityUnlock saves activity 1 but leaves activity 0 on screen;
        // only NextActivity switches which one is shown, and an explicit 0 writes that index back.
        ActivityManager.Instance.NexActivityUnlock();
        Assert.Equal(1, PlayerPrefsManager.ActivityPref);
        Assert.True(Activities()[0].activeSelf);
        ActivityManager.Instance.NextActivity();
        Assert.False(Activities()[0].activeSelf);
        Assert.True(Activities()[1].activeSelf);
        ActivityManager.Instance.NexActivityUnlock(0);
        Assert.Equal(0, PlayerPrefsManager.ActivityPref);
    }

    [Fact]
    public void Activity_9_offers_no_skip_or_next()
    {
        Host.Reset();
        PlayerPrefsManager.ActivityPref = 9;
        // Subscribed after Host has installed the scene builder, so it runs once the GamePlay
        // objects exist (Activities is found) but before the stub wakes objects, letting
        // ActivityManager see Activity3 to Activity10 when it starts.
        UnityAction<Scene, LoadSceneMode> more = (scene, mode) =>
        {
            for (int i = 3; i <= 10; i++)
            {
                new GameObject("Activity" + i).transform.SetParent(GameObject.Find("Activities").transform);
            }
        };
        SceneManager.sceneLoaded += more;
        Host.Load("GamePlay");
        // Unsubscribed straight away because sceneLoaded is static and would otherwise add the
        // extra objects to every later load in other tests.
        SceneManager.sceneLoaded -= more;
        Assert.True(Activities()[9].activeSelf);
        Assert.False(GameManager.instance.skipBtn.activeSelf || GameManager.instance.nextBtn.activeSelf);
    }

    [Fact]
    public void Three_hits_win_the_level_pay_200_unlock_the_next_and_Next_opens_it()
    {
        GameManager game = Level1();
        // Waits past OnInit so maxCount is 3 before the hits are counted.
        Scenes.Run(1.1f);
        for (int i = 0; i < 3; i++)
        {
            LevelCountManager.instance.IncrementHitEvent();
        }
        // The win panel appears between 1.9 and 2.1 seconds after the third hit, paying 200 and
        // unlocking activity 1.
        Scenes.Run(1.9f);
        Assert.False(game.WinPanel.activeSelf);
        Scenes.Run(0.2f);
        Assert.True(game.WinPanel.activeSelf);
        Assert.Equal(200, PlayerPrefsManager.CashPref);
        Assert.Equal(1, PlayerPrefsManager.UnlockedActivityPref);
        // A fourth hit after the win, followed by another 2.1 seconds, pays nothing more, so the
        // win is paid once.
        LevelCountManager.instance.IncrementHitEvent();
        Scenes.Run(2.1f);
        Assert.Equal(200, PlayerPrefsManager.CashPref);

        // DoubleReward doubles 200 to 400, shows it on LevelWinText and hides its own button; Next
        // then loads Env2 within 0.1 seconds, saves EnvPref 4 and shows activity 1.
        Assert.True(Scenes.Press("DoubleReward"));
        Assert.Equal(400, PlayerPrefsManager.CashPref);
        Assert.Equal("400", game.LevelWinText.text);
        Assert.False(game.DoubleRewardButton.gameObject.activeSelf);
        Assert.True(Scenes.Press("Next"));
        Scenes.Run(0.1f);
        Assert.Equal("Env2", Application.loadedLevelName);
        Assert.Equal(4, PlayerPrefsManager.EnvPref);
        Assert.True(Activities()[1].activeSelf);
    }

    [Fact]
    public void Counting_down_completes_at_the_count_and_a_delayed_completion_waits()
    {
        Level1();
        Scenes.Run(1.1f);
        LevelCountManager count = LevelCountManager.instance;
        int completed = 0;
        count.CurrentActivity.OnComplete.AddListener(() => completed++);
        // With maxCount 3 each CountCheck counts down once: after two the text reads 1 (3 - 2) and
        // OnComplete has not fired; the third completes the activity and logs ActivityComplete.
        count.CountCheck();
        count.CountCheck();
        Assert.Equal("1", count.CountText.text);
        Assert.Equal(0, completed);
        count.CountCheck();
        Assert.Equal(1, completed);
        Assert.Contains("LogScreen ActivityComplete", Host.Calls());

        // ActivityComplete(1) completes again after a delay: nothing by 0.9 seconds, then
        // OnComplete fires before 1.1.
        count.CurrentActivity.ActivityComplete(1);
        Scenes.Run(0.9f);
        Assert.Equal(1, completed);
        Scenes.Run(0.2f);
        Assert.Equal(2, completed);
    }

    [Fact]
    public void Skipping_a_replayed_level_pays_but_unlocks_nothing()
    {
        Host.Reset();
        // Unlocked activity is already 1 while the saved activity stays 0, so Env1 is a replay of
        // an earlier level.
        PlayerPrefsManager.UnlockedActivityPref = 1;
        Host.Load("Env1");
        Time.RunFrame(0.02f);
        GameManager.instance.SkipPanel.SetActive(true);
        // SkipLevel closes the skip panel and leads to the win panel within 2.1 seconds, paying
        // 200 yet leaving the unlock at 1.
        GameManager.instance.SkipLevel();
        Assert.False(GameManager.instance.SkipPanel.activeSelf);
        Scenes.Run(2.1f);
        Assert.True(GameManager.instance.WinPanel.activeSelf);
        Assert.Equal(200, PlayerPrefsManager.CashPref);
        Assert.Equal(1, PlayerPrefsManager.UnlockedActivityPref);
    }

    [Fact]
    public void Restart_reloads_the_same_environment_and_main_menu_opens_scene_1_with_the_bar()
    {
        // restart reloads Env1 within 0.04 seconds, with a GameManager present again.
        Level1().restart();
        Scenes.Run(0.04f);
        Assert.Equal("Env1", Application.loadedLevelName);
        Assert.True(GameManager.instance);
        // Time is slowed first so the check that MainMenu sets timeScale back to 1 means
        // something.
        Time.timeScale = 0.0001f;
        // The bar is taken before the load because GameManager.instance belongs to the scene
        // MainMenu replaces; the reference still reads the value left by the load.
        Slider bar = GameManager.instance.sliderBar;
        GameManager.instance.MainMenu();
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameManager.instance.loading.activeSelf);
        Scenes.Run(0.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(bar.value > 0.9f);
    }

    [Fact]
    public void A_failed_activity_shows_the_lose_panel_and_fires_OnFailed()
    {
        GameManager game = Level1();
        Activity first = Activities()[0].GetComponent<Activity>();
        int failed = 0;
        first.OnFailed.AddListener(() => failed++);
        first.ActivityFailed();
        Assert.True(game.LosePanel.activeSelf);
        Assert.Equal(1, failed);
        Assert.Contains("LogScreen ActivityFailed", Host.Calls());
    }

    [Fact]
    public void SetDeathbyGameOver_ends_the_level_as_lost()
    {
        GameManager game = Level1();
        game.SetDeathbyGameOver();
        Assert.True(game.LosePanel.activeSelf);
        Assert.Contains("LogScreen ActivityFailed", Host.Calls());
    }

    [Fact]
    public void A_camera_fails_its_activity_three_seconds_after_it_sees_the_Player_only()
    {
        GameManager game = Level1();
        CameraDetection camera = Scenes.Add<CameraDetection>("Camera");
        camera.act = Activities()[0].GetComponent<Activity>();
        // An untagged collider does not trigger the camera: no lose panel even after 3.1 seconds.
        camera.gameObject.SendMessage("OnTriggerEnter", Scenes.Add<Collider>("Crate"));
        Scenes.Run(3.1f);
        Assert.False(game.LosePanel.activeSelf);

        // Once the player is tagged Player, its collider entering the camera leads to the lose
        // panel between 2.9 and 3.1 seconds later.
        game.player.tag = "Player";
        camera.gameObject.SendMessage("OnTriggerEnter", game.player.AddComponent<Collider>());
        Scenes.Run(2.9f);
        Assert.False(game.LosePanel.activeSelf);
        Scenes.Run(0.2f);
        Assert.True(game.LosePanel.activeSelf);
    }

    [Fact]
    public void An_enemy_shot_that_hits_the_Player_plays_the_hit_and_ends_in_the_lose_panel()
    {
        GameManager game = Level1();
        PlayerDamage enemy = Scenes.Add<PlayerDamage>("Enemy");
        AudioSource sound = enemy.gameObject.AddComponent<AudioSource>();
        enemy.colors = new Color[4];
        enemy.sightDistance = 10;
        Time.RunFrame(0.02f);
        // With no Player collider placed, playerDie still plays the shot sound, but nothing fails
        // the level even after 6 seconds.
        enemy.playerDie();
        Assert.True(sound.isPlaying);
        Scenes.Run(6);
        Assert.False(game.LosePanel.activeSelf);

        // A Player-tagged collider five units away along z, within sightDistance 10, is hit: the
        // log shows the bullet hit and the lose panel follows between 4.9 and 5.1 seconds.
        Collider target = Scenes.Add<Collider>("Target");
        target.tag = "Player";
        target.transform.localPosition = new Vector3(0, 0, 5);
        enemy.playerDie();
        Assert.Contains("AI Bullet hit", Host.Calls());
        Scenes.Run(4.9f);
        Assert.False(game.LosePanel.activeSelf);
        Scenes.Run(0.2f);
        Assert.True(game.LosePanel.activeSelf);
    }

    [Fact]
    public void Pause_stops_time_and_Resume_restores_time_controls_and_minimap()
    {
        GameManager game = Level1();
        panelControls pause = Scenes.Add<panelControls>("PauseButton");
        // Pause shows the pause panel; stopTime and stopControls on the pause button give
        // timeScale 0.0001 and hide all three control groups, and Resume undoes all of it.
        game.Pause();
        pause.stopTime();
        pause.stopControls();
        Assert.True(game.PausePanel.activeSelf);
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(0, Controls(game));
        game.Resume();
        Assert.False(game.PausePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, Controls(game));
    }

    [Fact]
    public void Controls_hide_and_show_skip_refused_resumes_a_map_shows_and_the_pad_takes_the_sensitivity()
    {
        GameManager game = Level1();
        // ControlsOff hides all three groups; DontSkipLevel then closes the skip panel, restores
        // timeScale 1 and shows the controls again.
        game.ControlsOff();
        Assert.Equal(0, Controls(game));
        game.SkipPanel.SetActive(true);
        Time.timeScale = 0.0001f;
        game.DontSkipLevel();
        Assert.False(game.SkipPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, Controls(game));

        CanvasGroup map = Scenes.Add<CanvasGroup>("Map");
        map.alpha = 0;
        // setMapOf raises the given object's CanvasGroup alpha from 0 to 1.
        game.setMapOf(map.gameObject);
        Assert.Equal(1, map.alpha);

        TouchSensitivity sensitivity = Scenes.Add<TouchSensitivity>("Look");
        sensitivity.touch = sensitivity.gameObject.AddComponent<TouchPad>();
        sensitivity.sliderBar = Scenes.Add<Slider>("LookSlider");
        sensitivity.sliderBar.value = 0.4f;
        // setSensitivity copies the slider value to both pad axes.
        sensitivity.setSensitivity();
        Assert.Equal(0.4f, sensitivity.touch.Xsensitivity);
        Assert.Equal(0.4f, sensitivity.touch.Ysensitivity);
    }

    [Fact]
    public void Player_and_car_snap_to_their_dummies_and_colours_cycle_from_the_first()
    {
        GameManager game = Level1();
        GameObject dummy = new GameObject("Dummy");
        dummy.transform.localPosition = new Vector3(1, 2, 3);
        game.player.transform.localPosition = new Vector3(9, 9, 9);
        game.SetPositionAndRotation(dummy);
        Assert.Equal(new Vector3(1, 2, 3), game.player.transform.position);
        game.Car.transform.localRotation = new Quaternion(0, 1, 0, 0);
        // The dummy keeps identity rotation, so the car's turned rotation (0, 1, 0, 0) must be
        // replaced by identity, not just its position moved.
        game.SetCarPositionAndRotation(dummy);
        Assert.Equal(new Vector3(1, 2, 3), game.Car.transform.position);
        Assert.Equal(Quaternion.identity, game.Car.transform.localRotation);
        // SetPlayerScale sets a uniform scale, 2 becoming (2, 2, 2).
        game.SetPlayerScale(2);
        Assert.Equal(new Vector3(2, 2, 2), game.player.transform.localScale);

        game.colors = new[] { Color.red, new Color(0, 1, 0), new Color(0, 0, 1) };
        // Four calls on three colours: the fourth wraps back to the first, so GetColor cycles from
        // index 0.
        Assert.Equal(new[] { game.colors[0], game.colors[1], game.colors[2], game.colors[0] },
            new[] { game.GetColor(), game.GetColor(), game.GetColor(), game.GetColor() });
    }
}
