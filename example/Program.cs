// The host's part: plays the engine's role. It starts scene 0 and runs the player loop on stdin
// commands, one a line (see README.md): wait S, tap NAME, key escape, select NAME VALUE,
// send NAME METHOD, show [NAME], quit. End of input quits too.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Time step of every frame the host runs. "wait 1" gives Math.Round(1 / 0.1) = 10 frames, and
    /// "wait 0.04" rounds to 0 frames, so it does nothing.
    /// </summary>
    const float FrameTime = 0.1f;

    public static void Main()
    {
        // The scene builders are registered before the engine starts scene 0, which is the Logo
        // builder.
        Scenes.Register();
        Engine.Reset();
        Engine.StartScene(0);
        string line;
        // Reading stops as soon as a command leaves Engine.Quitted true, so lines after a quit are
        // ignored.
        while (!Engine.Quitted && (line = Console.ReadLine()) != null)
            Console.Write(Execute(line));
        // At end of input a quit still runs, but its "quit" text is not printed because the return
        // value is dropped.
        if (!Engine.Quitted)
            Execute("quit");
    }

    /// <summary>Runs one command and returns what it prints.</summary>
    public static string Execute(string line)
    {
        // The line is split into at most three words, and the third keeps its inner spaces, so
        // "select Lang English UK" passes the value "English UK". A blank line yields no words and
        // prints nothing.
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return "";
        // Find matches only objects that are active in the hierarchy, so an inactive object counts
        // as missing.
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        switch (words[0])
        {
            case "wait":
                // Invariant culture makes "1.5" parse the same in every locale, which gives 15
                // frames.
                int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime);
                for (int i = 0; i < frames; i++)
                    Engine.Frame(FrameTime);
                return "";
            case "tap":
            case "send":
            case "select":
                if (target == null)
                    return "no active object named " + (words.Length > 1 ? words[1] : "") + "\n";
                // tap needs only NAME, while send and select also need the third word.
                if (words[0] == "tap")
                    target.SendMessage("OnClick");
                else if (words.Length < 3)
                    return "usage: " + words[0] + " NAME " + (words[0] == "send" ? "METHOD" : "VALUE") + "\n";
                else if (words[0] == "send")
                    target.SendMessage(words[2]);
                else
                    target.GetComponent<UIPopupList>().value = words[2];
                Engine.Frame(FrameTime);
                return "";
            case "key":
                if (words.Length < 2 || words[1] != "escape")
                    return "usage: key escape\n";
                Engine.PressKey(KeyCode.Escape);
                Engine.Frame(FrameTime);
                return "";
            case "show":
                StringBuilder text = new StringBuilder();
                // With a NAME, only that object and its subtree print. Without one, every active
                // root prints. A NAME that matches nothing prints "nothing active to show".
                foreach (GameObject go in Engine.Objects)
                    if (words.Length > 1 ? go == target : go.transform.parent == null && go.activeSelf)
                        Show(go, 0, text);
                return text.Length > 0 ? text.ToString() : "nothing active to show\n";
            case "quit":
                Application.Quit();
                Engine.Frame(FrameTime);
                return "quit\n";
            default:
                return "unknown command: " + words[0] + " (wait, tap, key, select, send, show, quit)\n";
        }
    }

    /// <summary>The first active object of that name.</summary>
    static GameObject Find(string name)
    {
        // Names repeat (HelpOpenBtn and MakeNorBtn each exist twice in scene 2), so the order of
        // Engine.Objects decides which active one is returned.
        foreach (GameObject go in Engine.Objects)
            if (go.name == name && go.activeInHierarchy)
                return go;
        return null;
    }

    static void Show(GameObject go, int depth, StringBuilder text)
    {
        UILabel label = go.GetComponent<UILabel>();
        // An empty label is dropped only when it is also a leaf without a button, so empty buttons
        // and containers still print.
        if (label != null && label.text == "" && go.transform.childCount == 0 && go.GetComponent<UIButton>() == null)
            return; // an empty text says nothing
        text.Append(' ', depth * 2).Append(go.name);
        if (label != null)
            text.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null)
            text.Append(" [").Append(sprite.spriteName).Append(']');
        UISlider slider = go.GetComponent<UISlider>();
        if (slider != null)
            text.Append(" slider=").Append(slider.value.ToString("0.00", CultureInfo.InvariantCulture));
        UIPopupList list = go.GetComponent<UIPopupList>();
        if (list != null)
            text.Append(" value=").Append(list.value);
        AudioSource audio = go.GetComponent<AudioSource>();
        if (audio != null && audio.isPlaying)
            text.Append(" playing=").Append(audio.clip.name);
        Animator animator = go.GetComponent<Animator>();
        if (animator != null)
            foreach (var pair in animator.bools)
                if (pair.Value)
                    text.Append(" anim:").Append(pair.Key);
        text.Append('\n');
        for (int i = 0; i < go.transform.childCount; i++)
            if (go.transform.GetChild(i).gameObject.activeSelf)
                Show(go.transform.GetChild(i).gameObject, depth + 1, text);
    }
}
