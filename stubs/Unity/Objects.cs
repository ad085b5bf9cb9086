// Stand-in for Unity's object model (not Unity): objects, components, the messages Unity sends
// them, coroutines and Invoke, run in frames by Time.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        static bool IsNull(Object o) { return o is null || o.destroyed; }
        public override bool Equals(object o) { return o is Object u && this == u; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Acts at once, acts only on a GameObject, and sends no OnDisable or OnDestroy. Unity
        /// delays destruction until after the current Update loop and also destroys a component
        /// passed to it.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g && !g.destroyed)
            {
                foreach (Transform child in g.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                }
                g.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                GameObject.all.Remove(g);
            }
        }

        public static void DontDestroyOnLoad(Object o)
        {
            ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            active = value;
            Runtime.Wake(this);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            // Unity's serializer leaves no array, List or UnityEvent field null.
            for (Type t = typeof(T); t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(component) == null && !f.FieldType.IsAbstract
                        && (f.FieldType.IsArray || f.FieldType.IsGenericType || f.FieldType == typeof(Events.UnityEvent)))
                    {
                        f.SetValue(component, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
                    }
                }
            }
            components.Add(component);
            Runtime.Wake(this);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        // Calls the named method, private ones included, on each script of this object.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour b)
                {
                    Runtime.Send(b, methodName, value);
                }
            }
        }

        public static GameObject Find(string name)
        {
            return all.Find(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        /// <summary>
        /// Only the getter reads the GameObject's name. Setting name on a component stores it on
        /// the component itself, whereas Unity renames the GameObject.
        /// </summary>
        public override string name { get { return gameObject.name; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        // This object first, then its active children.
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null && child.gameObject.activeInHierarchy)
                {
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator body;
        internal double until;
        internal int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.Start(this, routine, null); }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            return Runtime.Start(this, (IEnumerator)Runtime.Send(this, methodName, value), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Runtime.routines.RemoveAll(r => r.owner == this && r.name == methodName);
        }

        public void Invoke(string methodName, float time)
        {
            Runtime.invokes.Add(new Coroutine { owner = this, name = methodName, until = Time.time + time, frame = Runtime.frame });
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Sums parent positions only; Unity also applies the parents' rotation and scale.
        /// </summary>
        public Vector3 position { get { return parent == null ? localPosition : parent.position + localPosition; } }
        /// <summary>
        /// Turns by this transform's local rotation only, leaving out the parents' rotations.
        /// </summary>
        public Vector3 forward { get { return localRotation * new Vector3(0, 0, 1); } }
        public Vector3 right { get { return localRotation * new Vector3(1, 0, 0); } }

        // Keeps the world position, as Unity does by default.
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            localPosition = p == null ? world : world - p.position;
            Runtime.Wake(gameObject);
        }
    }

    // What the host runs: messages, coroutines and Invokes, frame by frame.
    static class Runtime
    {
        internal static List<Coroutine> routines = new List<Coroutine>(), invokes = new List<Coroutine>();
        internal static int frame;
        internal static bool building;

        static List<MonoBehaviour> Scripts(GameObject g, List<MonoBehaviour> list)
        {
            foreach (Component c in g.components)
            {
                if (c is MonoBehaviour b)
                {
                    list.Add(b);
                }
            }
            foreach (Transform child in g.transform.children)
            {
                Scripts(child.gameObject, list);
            }
            return list;
        }

        static List<MonoBehaviour> AllScripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.all.ToArray())
            {
                if (g.transform.parent == null)
                {
                    Scripts(g, list);
                }
            }
            return list;
        }

        // Brings the scripts under g in line with its state: Awake the first time they are active
        // in the hierarchy, OnEnable unless Awake turned them off, and coroutines stopped when off.
        internal static void Wake(GameObject g)
        {
            if (building)
            {
                return;
            }
            foreach (MonoBehaviour b in Scripts(g, new List<MonoBehaviour>()))
            {
                // Behaviour.enabled is never read, so a disabled script still gets OnEnable,
                // Start, Update and OnGUI, which Unity withholds.
                bool on = b && b.gameObject.activeInHierarchy;
                if (on && !b.live)
                {
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Send(b, "Awake");
                        if (!b.gameObject.activeInHierarchy)
                        {
                            continue;
                        }
                    }
                    b.live = true;
                    Send(b, "OnEnable");
                }
                else if (!on && b.live)
                {
                    // No OnDisable is sent here, unlike Unity.
                    b.live = false;
                    routines.RemoveAll(r => r.owner == b);
                }
            }
        }

        internal static void WakeAll()
        {
            foreach (GameObject g in GameObject.all.ToArray())
            {
                Wake(g);
            }
        }

        internal static object Send(MonoBehaviour b, string name, object value = null)
        {
            MethodInfo m = Array.Find(b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), x => x.Name == name);
            try
            {
                return m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        internal static Coroutine Start(MonoBehaviour b, IEnumerator body, string name)
        {
            if (!b.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
                return null;
            }
            Coroutine r = new Coroutine { owner = b, name = name, body = body };
            routines.Add(r);
            Step(r);
            return r;
        }

        static void Step(Coroutine r)
        {
            try
            {
                if (r.body.MoveNext())
                {
                    r.frame = frame;
                    // Any yielded value other than WaitForSeconds resumes on the next frame,
                    // including a nested IEnumerator, Coroutine or AsyncOperation; Unity waits for
                    // such a value to finish.
                    r.until = Time.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            routines.Remove(r);
        }

        static bool Due(Coroutine r)
        {
            return r.owner && r.frame < frame && Time.time >= r.until;
        }

        internal static void Frame(float step)
        {
            frame++;
            routines.RemoveAll(r => !r.owner);
            invokes.RemoveAll(i => !i.owner);
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            SceneManagement.SceneManager.LoadPending();
            // No FixedUpdate or LateUpdate is ever sent, and OnGUI runs once a frame rather than
            // once per GUI event as in Unity.
            foreach (MonoBehaviour b in AllScripts())
            {
                if (b && b.live && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in AllScripts())
            {
                if (b && b.live && b.started)
                {
                    Send(b, "Update");
                }
            }
            foreach (Coroutine i in invokes.ToArray())
            {
                if (Due(i))
                {
                    invokes.Remove(i);
                    Send(i.owner, i.name);
                }
            }
            foreach (Coroutine r in routines.ToArray())
            {
                if (routines.Contains(r) && Due(r))
                {
                    Step(r);
                }
            }
            foreach (MonoBehaviour b in AllScripts())
            {
                if (b && b.live)
                {
                    Send(b, "OnGUI");
                }
            }
            Event.current = null;
        }
    }
}
