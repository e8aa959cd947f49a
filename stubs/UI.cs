// Stand-in for Unity's UI, events, scene loading and event system (UnityEngine.UI, .Events,
// .SceneManagement, .EventSystems): plain components that keep their values; scene loads are
// reported, and the host builds the scene asked for.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f);
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        float current, min, max = 1f;
        public float value { get { return current; } set { current = System.Math.Clamp(value, min, System.Math.Max(min, max)); } }
        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Returns nothing, where Unity's LoadSceneAsync returns an AsyncOperation.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) { Host.Report("LoadSceneAsync " + sceneName); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        /// <summary>
        /// Ignores pointerId and returns the host's flag, where Unity checks that pointer against
        /// the UI.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) { return Host.PointerOverUI; }
    }
}
