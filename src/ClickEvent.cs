using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Tap events through the object's EventTrigger. Setting an event again replaces that object's
/// previous one of the same kind, since layouts set theirs on every activation.
/// </summary>
public class ClickEvent
{
    // 連打防止の間隔
    const float clickInterval = 0.5f;
    static float lastClickTime = -clickInterval;

    /// <summary>
    /// Without repeat, a tap within 0.5 s of the last one that ran is ignored; repeat is for what is
    /// tapped again and again, such as panels.
    /// </summary>
    public static void SetOnClickEvent(GameObject go, UnityAction action, bool repeat = false)
    {
        SetEvent(go, EventTriggerType.PointerClick, () =>
        {
            if (!repeat)
            {
                if (Time.time - lastClickTime < clickInterval) return;
                lastClickTime = Time.time;
            }
            action();
        });
    }

    public static void SetOnPressEvent(GameObject go, UnityAction action)
    {
        SetEvent(go, EventTriggerType.PointerDown, action);
    }

    public static void SetOnReleaseEvent(GameObject go, UnityAction action)
    {
        SetEvent(go, EventTriggerType.PointerUp, action);
    }

    static void SetEvent(GameObject go, EventTriggerType eventType, UnityAction action)
    {
        var trigger = go.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = go.AddComponent<EventTrigger>();
        }
        trigger.triggers.RemoveAll(entry => entry.eventID == eventType);

        var newEntry = new EventTrigger.Entry();
        newEntry.eventID = eventType;
        newEntry.callback.AddListener((x) => { action(); });
        trigger.triggers.Add(newEntry);
    }
}
