// The host's part of Unity: it starts the boot scene, runs the frames, turns taps into pointer events
// and inspector button calls, and describes what is on the screen. No game rule lives here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Buttons that Unity wires in the inspector: object name -> method of the layout it sits in.</summary>
    static readonly Dictionary<string, string> buttons = new Dictionary<string, string>
    {
        { "ButtonClose", "Hide" }, { "ButtonYes", "OnClickButtonYes" }, { "ButtonNo", "OnClickButtonNo" },
        { "ButtonReview", "OnClickButtonReview" }, { "ButtonLater", "Hide" }, { "ButtonNotShow", "OnClickButtonNotShow" },
        { "ButtonShow", "OnClickShow" }, { "ButtonStart", "OnClickButtonStart" }, { "ButtonContinue", "OnClickButtonContinue" },
        { "ButtonSynopsis", "OnClickButtonSynopsis" }, { "ButtonTop", "OnClickButtonTop" }, { "ButtonOtherApp", "OnClickOtherApp" },
        { "Banner", "OnClickBanner" }, { "Tutorial1", "OnClickTutorial" },
    };

    /// <summary>Registers the scenes and prefabs, loads the boot scene and runs a second of frames.</summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("BootScene");
        Wait(1);
    }

    public static void Wait(float seconds)
    {
        for (int frame = (int)Math.Round(seconds / Engine.frameTime); frame > 0; frame--) Engine.Frame();
    }

    /// <summary>Pointer down, up and click on the active object of that name, then its inspector button; false if none is active.</summary>
    public static bool Tap(string name)
    {
        var target = Engine.Objects().LastOrDefault(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
        if (target == null) return false;
        foreach (var trigger in target.GetComponents<EventTrigger>()) trigger.OnPointerDown(new PointerEventData());
        foreach (var trigger in target.GetComponents<EventTrigger>()) trigger.OnPointerUp(new PointerEventData());
        foreach (var trigger in target.GetComponents<EventTrigger>()) trigger.OnPointerClick(new PointerEventData());
        if (!buttons.TryGetValue(name, out var method)) return true;
        for (var layout = target.transform; layout != null; layout = layout.parent)
        {
            if (layout.gameObject.GetComponents<MonoBehaviour>().Any(behaviour => behaviour.GetType().GetMethod(method) != null))
            {
                layout.gameObject.SendMessage(method);
                break;
            }
        }
        return true;
    }

    /// <summary>The scene, then each active object with its sprite, text, alpha below 1 or position off zero.</summary>
    public static string Look()
    {
        var text = new StringBuilder("scene " + Engine.sceneName + "\n");
        foreach (var root in Engine.Objects().Where(gameObject => gameObject.transform.parent == null).ToList())
        {
            Describe(root.transform, 0, text);
        }
        return text.ToString();
    }

    static void Describe(Transform transform, int depth, StringBuilder text)
    {
        var gameObject = transform.gameObject;
        if (!gameObject.activeSelf) return;
        text.Append(' ', depth * 2).Append(gameObject.name);
        var renderer = gameObject.GetComponent<SpriteRenderer>();
        var sprite = renderer != null ? renderer.sprite : gameObject.GetComponent<Image>()?.sprite;
        if (sprite != null) text.Append(" sprite=").Append(sprite.name);
        if (renderer != null && renderer.color.a < 1) text.Append(" alpha=").Append(renderer.color.a.ToString("0.##"));
        var label = gameObject.GetComponent<TextMeshProUGUI>();
        if (!string.IsNullOrEmpty(label?.text)) text.Append(" text=\"").Append(label.text.Replace("\n", "\\n")).Append('"');
        var position = transform.localPosition;
        if (position.x != 0 || position.y != 0) text.Append(" position=(").Append(position.x.ToString("0.#")).Append(", ").Append(position.y.ToString("0.#")).Append(')');
        text.Append('\n');
        for (int i = 0; i < transform.childCount; i++) Describe(transform.GetChild(i), depth + 1, text);
    }
}
