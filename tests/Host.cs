using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in holds static state, as Unity does, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays Unity's part as example/ does, with an empty "Test" scene to start from.
static class Host
{
    public static readonly List<string> Log = new List<string>();

    static Host()
    {
        Scenes.Install();
        SceneManager.scenesInBuild = Scenes.Names.Concat(new[] { "Test", "NativeAdScene" }).ToArray();
        Application.logMessageReceived += (line, trace, type) => Log.Add(line);
    }

    // A fresh install in an empty scene: prefs cleared, time running, the log emptied.
    public static void Reset()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Load("Test");
        Log.Clear();
    }

    public static void Load(string scene, LoadSceneMode mode = LoadSceneMode.Single)
    {
        SceneManager.LoadScene(scene, mode);
        Time.RunFrame(0.02f);
    }

    public static void Open(string scene)
    {
        Reset();
        Load(scene);
    }

    public static string Calls()
    {
        string calls = string.Join("\n", Log);
        Log.Clear();
        return calls;
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
