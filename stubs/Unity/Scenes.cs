// Stand-in for Unity's scene manager (not Unity). The host names the build's scenes in
// scenesInBuild and builds a scene's objects in sceneLoaded; their Awake and OnEnable follow.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    /// <summary>
    /// Scene carries only a name in this stub, while Unity's Scene also exposes buildIndex, path
    /// and isLoaded.
    /// </summary>
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Host side: the build's scenes, in build order.
        public static string[] scenesInBuild = new string[0];
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static Scene active;
        static List<AsyncOperation> pending = new List<AsyncOperation>();

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { Queue(Array.IndexOf(scenesInBuild, sceneName), sceneName, mode, 0); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { Queue(sceneBuildIndex, "#" + sceneBuildIndex, mode, 0); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Queue(Array.IndexOf(scenesInBuild, sceneName), sceneName, LoadSceneMode.Single, 3); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Queue(sceneBuildIndex, "#" + sceneBuildIndex, LoadSceneMode.Single, 3); }

        static AsyncOperation Queue(int index, string label, LoadSceneMode mode, int frames)
        {
            if (index < 0 || index >= scenesInBuild.Length)
            {
                Debug.LogError("Scene '" + label + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            AsyncOperation op = new AsyncOperation { index = index, mode = mode, framesLeft = frames };
            pending.Add(op);
            return op;
        }

        // Runs at the start of each frame: a plain load now, an async one after its progress climbs.
        internal static void LoadPending()
        {
            foreach (AsyncOperation op in pending.ToArray())
            {
                if (op.framesLeft > 0)
                {
                    op.framesLeft--;
                    // Progress rises by a fixed 0.3 a frame for three frames and then jumps to 1
                    // at the load in this stub, while Unity reports the actual loading progress.
                    op.progress += 0.3f;
                    continue;
                }
                pending.Remove(op);
                Scene scene = new Scene { name = scenesInBuild[op.index] };
                if (op.mode == LoadSceneMode.Single)
                {
                    foreach (GameObject g in GameObject.all.ToArray())
                    {
                        Transform root = g.transform;
                        while (root.parent != null)
                        {
                            root = root.parent;
                        }
                        if (!root.gameObject.kept)
                        {
                            Object.Destroy(g);
                        }
                    }
                    active = scene;
                }
                Runtime.building = true;
                sceneLoaded?.Invoke(scene, op.mode);
                Runtime.building = false;
                Runtime.WakeAll();
                op.progress = 1;
                op.isDone = true;
            }
        }
    }
}
