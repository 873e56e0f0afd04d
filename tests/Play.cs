using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's world: a fresh install, taps, waits, and what was logged.</summary>
public static class Play
{
    static StringWriter log = new StringWriter();

    static Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "escape-game-tests-" + Environment.ProcessId + ".txt"));
    }

    /// <summary>A launch up to the title: a new install unless keepSave, in the language that LANG gives.</summary>
    public static void Boot(bool keepSave = false, string language = "ja_JP.UTF-8")
    {
        Engine.Reset();
        if (!keepSave) PlayerPrefs.DeleteAll();
        Initializer.isInitialized = false;
        UserData.selectedItem = 0;
        AdController.watchMovie = false;
        foreach (var field in typeof(IronSourceEvents).GetFields()) field.SetValue(null, null);
        Environment.SetEnvironmentVariable("LANG", language);
        log = new StringWriter();
        Console.SetOut(log);
        Host.Start();
        Host.Wait(1);
    }

    /// <summary>Continues a saved game with these flags and bag, the tutorial done, in that room.</summary>
    public static GameManager Game(int room = 1, string flags = "", params int[] items)
    {
        Boot();
        foreach (var flag in (flags + " TutorialFinish").Split(' ', StringSplitOptions.RemoveEmptyEntries)) UserData.SetFlag(flag);
        for (int i = 0; i < items.Length; i++) UserData.SetItemNumber(i + 1, items[i]);
        Tap("ButtonContinue");
        var game = GameObject.Find("GameManager").GetComponent<GameManager>();
        if (room != 1) game.ChangeRoom(room);
        Host.Wait(1);
        return game;
    }

    /// <summary>Taps each object in turn, a second apart.</summary>
    public static void Tap(params string[] names)
    {
        foreach (var name in names)
        {
            Assert.True(Host.Tap(name), "no active object " + name);
            Host.Wait(1);
        }
    }

    /// <summary>Selects the item by tapping its bag slot.</summary>
    public static void Select(int item)
    {
        Tap("Item" + (Array.IndexOf(Bag(), item) + 1));
        Assert.Equal(item, UserData.selectedItem);
    }

    public static int[] Bag()
    {
        return Enumerable.Range(1, 8).Select(UserData.GetItemNumber).Where(item => item != 0).ToArray();
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static string Sprite(string name)
    {
        return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite?.name;
    }

    public static SpriteRenderer Renderer(string name)
    {
        return GameObject.Find(name).GetComponent<SpriteRenderer>();
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;
    }

    /// <summary>What was logged since the last call.</summary>
    public static string Log()
    {
        var text = log.ToString();
        log.GetStringBuilder().Clear();
        return text;
    }
}
