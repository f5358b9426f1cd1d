using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets fresh game statics, a fresh engine stand-in and its own PlayerPrefs file; the
/// game runs through the host's commands. Random.Range answers its minimum unless a test sets
/// Engine.RandomOverride, so no fever or thief mouse starts unless a test asks for one.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        Reset();
    }

    /// <summary>A cold start: statics and engine reset, PlayerPrefs read again from the file.</summary>
    protected void Reset()
    {
        foreach (Type t in typeof(GM).Assembly.GetTypes())
            if (t.Namespace == null && !t.Name.StartsWith("<"))
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly && f.FieldType != typeof(object))
                    {
                        if (f.GetValue(null) is IList list && !list.IsFixedSize)
                            list.Clear();
                        else
                            f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                    }
        Engine.Reset();
        Engine.RandomOverride = (min, max) => min;
        Scenes.Register();
    }

    /// <summary>Logo, prologue, title button, main scene.</summary>
    protected void StartGame(bool closeStartPop = true)
    {
        Engine.StartScene(0);
        Run("wait 4.5", "tap TitleBtn", "wait 1.5");
        if (closeStartPop)
            Run("tap StartPopCloseBtn", "wait 6");
    }

    protected void Restart()
    {
        Run("quit");
        Reset();
        StartGame();
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            string output = Host.Execute(command);
            Assert.DoesNotContain("no active object", output);
        }
    }

    protected static GameObject Obj(string name) { return Engine.Objects.First(o => o.name == name); }

    protected static bool Shown(string name) { return Engine.Objects.Any(o => o.name == name && o.activeInHierarchy); }

    protected static string Label(string name) { return Obj(name).GetComponent<UILabel>().text; }

    protected static string Sprite(string name) { return Obj(name).GetComponent<UISprite>().spriteName; }

    protected static GM Gm { get { return Obj("GM").GetComponent<GM>(); } }

    protected static GameObject Child(string parent, string name)
    {
        Transform t = Obj(parent).transform;
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.name == name)
                return t.GetChild(i).gameObject;
        return null;
    }

    protected static string Playing(string name)
    {
        AudioSource audio = Obj(name).GetComponent<AudioSource>();
        return audio.isPlaying ? audio.clip.name : null;
    }

    /// <summary>Buys one item through the shop: its page button, its tile, Yes, close.</summary>
    protected void Buy(string page, int id)
    {
        Run("tap ShopOpenBtn", "wait 0.2", "tap " + page, "tap Item" + id, "tap BuyYes", "tap ShopCloseBtn", "wait 0.2");
    }

    protected static int Count(string name) { return Engine.Objects.Count(o => o.name == name && o.activeInHierarchy); }

    public virtual void Dispose()
    {
        File.Delete(prefs);
        Assert.Empty(Engine.Errors);
    }
}
