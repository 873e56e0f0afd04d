// Stand-in for Unity's UI image, event triggers, events, scene manager and analytics: not Unity's code.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var listener in listeners.ToArray()) listener();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (var listener in listeners.ToArray()) listener(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerDown,
        PointerUp,
        PointerClick,
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }

    /// <summary>Runs the entries of the pointer event that the host sends.</summary>
    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        public void OnPointerDown(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerDown, eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerUp, eventData);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerClick, eventData);
        }

        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var entry in triggers.ToArray())
            {
                if (entry.eventID == id) Engine.Run(() => entry.callback.Invoke(eventData));
            }
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Only holds a sprite: nothing is drawn, and SetNativeSize changes no size, where Unity's sets
    /// the RectTransform to the sprite's native pixel size.
    /// </summary>
    public class Image : MonoBehaviour
    {
        public Sprite sprite;

        /// <summary>Nothing is laid out here, so there is no size to set.</summary>
        public void SetNativeSize()
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene that the host registered under that name, loaded at the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>Sends nothing: logs the event.</summary>
        public static void CustomEvent(string customEventName)
        {
            Debug.Log("Analytics.CustomEvent " + customEventName);
        }
    }
}
