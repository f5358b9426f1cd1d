// Stand-in for the NGUI library (widgets, buttons, popup list, tween, grid, scroll view, event
// delegates and localization). Not NGUI: a small replacement written from the game's calls, in
// NGUI's global namespace. Each widget is a MonoBehaviour that holds its value as plain text.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
    /// <summary>0..1.</summary>
    public float value;
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToArray())
            del.callback();
    }
}

/// <summary>Runs its onClick list when it is clicked.</summary>
public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick() { EventDelegate.Execute(onClick); }
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string selection;

    /// <summary>A new value sets current and runs onChange.</summary>
    public string value
    {
        get { return selection; }
        set
        {
            if (selection == value)
                return;
            selection = value;
            current = this;
            EventDelegate.Execute(onChange);
        }
    }

    public void Clear() { items.Clear(); }
}

/// <summary>The table is assets/Localization.txt; its header row names the languages. The pick is kept
/// in PlayerPrefs under "Language".</summary>
public static class Localization
{
    static string[] languages;
    static string selected;

    public static string[] knownLanguages
    {
        get
        {
            if (languages == null)
            {
                string header = File.ReadAllLines(Path.Combine(Application.dataPath, "assets", "Localization.txt"))[0];
                string[] columns = header.Split(',');
                languages = new string[columns.Length - 1];
                System.Array.Copy(columns, 1, languages, 0, languages.Length);
            }
            return languages;
        }
    }

    public static string language
    {
        get
        {
            if (selected == null && System.Array.IndexOf(knownLanguages, PlayerPrefs.GetString("Language")) >= 0)
                selected = PlayerPrefs.GetString("Language");
            return selected ?? knownLanguages[0];
        }
        set
        {
            if (System.Array.IndexOf(knownLanguages, value) >= 0)
            {
                selected = value;
                PlayerPrefs.SetString("Language", value);
                PlayerPrefs.Save();
            }
        }
    }
}

/// <summary>PlayForward moves value from `from` to `to` over duration seconds.</summary>
public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to;
    public float duration = 1f;
    public float value = 1f;
    float elapsed;
    bool playing;

    public void PlayForward() { playing = true; }

    public void ResetToBeginning()
    {
        elapsed = 0;
        value = from;
        playing = false;
    }

    void Update()
    {
        if (!playing)
            return;
        elapsed += Time.deltaTime;
        float t = Mathf01(elapsed / duration);
        value = from + (to - from) * t;
        playing = t < 1f;
    }

    static float Mathf01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
}

/// <summary>Reposition lays the active children out in a column.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellHeight = 100f;

    public void Reposition()
    {
        int row = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
                child.position = new Vector3(0, -cellHeight * row++, 0);
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition() { transform.position = new Vector3(0, 0, 0); }
}
