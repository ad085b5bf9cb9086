// Stand-in for the rest of UnityEngine that the game's scripts call (not Unity): time, PlayerPrefs in
// memory, the log, maths, GUI buttons, raycasts and components that only hold state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        internal static double time;

        // Host side: runs one frame of the given step, in seconds before timeScale.
        public static void RunFrame(float step) { Runtime.Frame(step); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal int index, framesLeft;
        internal SceneManagement.LoadSceneMode mode;
        public float progress;
        public bool isDone;
    }

    /// <summary>
    /// Kept in memory only, so values are lost when the process ends, whereas Unity saves them
    /// between runs. Only int and float keys exist here.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        static Dictionary<string, float> floats = new Dictionary<string, float>();

        public static int GetInt(string key) { ints.TryGetValue(key, out int v); return v; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static float GetFloat(string key) { floats.TryGetValue(key, out float v); return v; }
        public static void SetFloat(string key, float value) { floats[key] = value; }
        public static void DeleteAll() { ints.Clear(); floats.Clear(); }
    }

    public enum LogType { Error, Log }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        // The bundle id, a setting of the build.
        public static string identifier = "com.example.game";
        public static string loadedLevelName { get { return SceneManagement.SceneManager.active.name; } }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        /// <summary>
        /// Only logs the address; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        internal static void Log(object message, LogType type) { logMessageReceived?.Invoke(message + "", "", type); }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Log(message, LogType.Log); }
        public static void LogError(object message) { Application.Log(message, LogType.Error); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// A plain field, so setting it has no effect, whereas Unity's setting controls when the
        /// device screen may dim.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class Mathf
    {
        public static float Clamp01(float value) { return Math.Clamp(value, 0, 1); }
        /// <summary>
        /// Uses a fixed tolerance of 1e-6, whereas Unity's tolerance scales with the larger of the
        /// two values, so large, nearly equal floats compare unequal here.
        /// </summary>
        public static bool Approximately(float a, float b) { return Math.Abs(a - b) < 1e-6f; }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public Vector3 normalized
        {
            get
            {
                float length = (float)Math.Sqrt(x * x + y * y + z * z);
                return length > 0 ? this * (1 / length) : zero;
            }
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // Rotates v: v + 2w(q x v) + 2q x (q x v).
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get { return new Color(1, 0, 0); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public enum EventType { MouseDown }

    // The host sets current to the frame's click; Time.RunFrame clears it after OnGUI.
    public class Event
    {
        public static Event current;
        public EventType type;
        public Vector2 mousePosition;
    }

    public static class GUI
    {
        /// <summary>
        /// Draws nothing and reports a press on a MouseDown inside the rectangle; Unity's returns
        /// true when the mouse is released over the button.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            Event e = Event.current;
            return e != null && e.type == EventType.MouseDown && e.mousePosition.x >= position.x && e.mousePosition.x < position.x + position.width
                && e.mousePosition.y >= position.y && e.mousePosition.y < position.y + position.height;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        // The nearest active collider whose box (scale around position) the ray meets; a ray that
        // starts inside a box does not hit it.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            foreach (GameObject g in GameObject.all)
            {
                Transform t = g.transform;
                if (!g.activeInHierarchy || g.GetComponent<Collider>() == null)
                {
                    continue;
                }
                float[] c = { t.position.x, t.position.y, t.position.z }, s = { t.localScale.x / 2, t.localScale.y / 2, t.localScale.z / 2 };
                float near = float.MinValue, far = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0)
                    {
                        far = Math.Abs(o[i] - c[i]) <= s[i] ? far : float.MinValue;
                        continue;
                    }
                    float a = (c[i] - s[i] - o[i]) / d[i], b = (c[i] + s[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near >= 0 && near <= far && near <= maxDistance && near < nearest)
                {
                    nearest = near;
                    hitInfo.transform = t;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public class Collider : Component { }
    public class Rigidbody : Component { }
    public class Camera : Behaviour { }
    public class Animation : Behaviour { }
    public class Sprite : Object { }
    public class Texture2D : Object { }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bools.TryGetValue(name, out bool v); return v; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// Plays no sound, and isPlaying stays true, whereas Unity's clears when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }
}
