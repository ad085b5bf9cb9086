// Stand-in for Unity's events, UI, TextMesh Pro, Timeline and the Standard Assets touch pad (not
// Unity): components that hold state, and events that call their listeners.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// A plain field in this stub, so any value is kept, while Unity's Slider clamps value to
        /// its minValue and maxValue range.
        /// </summary>
        public float value;
    }

    public class Image : Behaviour { }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Playables
{
    public class PlayableAsset : Object
    {
        public virtual double duration { get { return 0; } }
    }

    public class PlayableDirector : Behaviour
    {
        public PlayableAsset playableAsset;
        public double time;
        public double duration { get { return playableAsset == null ? 0 : playableAsset.duration; } }

        public void Play(PlayableAsset asset)
        {
            playableAsset = asset;
            time = 0;
        }
    }
}

namespace UnityEngine.Timeline
{
    public class TimelineAsset : Playables.PlayableAsset
    {
        double length;

        public TimelineAsset(double duration) { length = duration; }
        public override double duration { get { return length; } }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public class TouchPad : UnityEngine.MonoBehaviour
    {
        public float Xsensitivity = 1, Ysensitivity = 1;
    }
}
