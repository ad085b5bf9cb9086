// Starts the game outside Unity and plays its main path as a player would, printing what the
// player sees: Splash, main menu, Play, level 1, three targets hit, the win panel, Next, activity 2.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static int Main()
    {
        // Only lines that start with "[" (the ad and analytics lines) and errors reach the
        // console, so other Debug.Log output stays out of the trace of what the player sees.
        Application.logMessageReceived += (line, trace, type) =>
        {
            if (line.StartsWith("[") || type == LogType.Error)
            {
                Console.WriteLine("    " + line);
            }
        };
        SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("Scene opens: " + scene.name + (mode == LoadSceneMode.Additive ? " (added)" : ""));
        Scenes.Install();
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(0);
        // Runs three seconds of frames before anything is pressed, so the scenes open by then have
        // had their Start, Update and coroutines.
        Scenes.Run(3);
        Press("Play");
        Scenes.Run(1);
        Press("Level1");
        // 1.5 s is longer than the OnInitDelayTimer of 1 that Scenes.Build gives Activity1, whose
        // OnInit sets maxCount to 3.
        Scenes.Run(1.5f);
        Console.WriteLine("Shown: " + Shown() + ", targets to hit: " + LevelCountManager.instance.maxCount);
        for (int i = 0; i < 3; i++)
        {
            Console.WriteLine("Hit target " + (i + 1));
            LevelCountManager.instance.IncrementHitEvent();
        }
        Scenes.Run(2.5f);
        Console.WriteLine("Win panel shown: " + GameManager.instance.WinPanel.activeSelf + ", cash " + PlayerPrefsManager.CashPref
            + ", levels unlocked: " + (PlayerPrefsManager.UnlockedActivityPref + 1));
        Press("Next");
        Scenes.Run(1);
        string shown = Shown();
        Console.WriteLine("Shown: " + shown);
        // Exit code 0 only when Activity2 is the first active activity after Next; otherwise 1.
        return shown == "Activity2" ? 0 : 1;
    }

    static void Press(string button)
    {
        Console.WriteLine("Press " + button);
        // Scenes.Press is false only when no active object of that name has a Button. A shown but
        // non-interactable button counts as shown, even though its click does not run.
        if (!Scenes.Press(button))
        {
            Console.WriteLine("    (not shown)");
        }
    }

    static string Shown()
    {
        GameObject activity = Array.Find(ActivityManager.Instance ? ActivityManager.Instance.Activity : new GameObject[0], a => a.activeSelf);
        return activity ? activity.name : "no activity";
    }
}
