// Stand-in for Unity's platform services: PlayerPrefs (kept in a text file, PlayerPrefs.txt in the
// working folder unless the variable PLAYERPREFS names another), Application and WWW (reads local
// files, an APK's assets folder being a plain folder here), and SceneManagement. Not Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                                values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                        }
                }
                return values;
            }
        }

        internal static void Unload() { values = null; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static string GetString(string key) { return Values.TryGetValue(key, out string value) ? value : ""; }

        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values)
                lines.Add(Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(pair.Value));
            File.WriteAllLines(FilePath, lines);
        }
    }

    public static class Application
    {
        /// <summary>The folder that holds assets/: the build output.</summary>
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        /// <summary>Ends the player loop at the end of the frame; every object is then disabled.</summary>
        public static void Quit() { Engine.quitRequested = true; }
    }

    public class WWW
    {
        public readonly string text;

        /// <summary>jar:file://FOLDER!/PATH reads FOLDER/PATH; file://PATH reads PATH.</summary>
        public WWW(string url)
        {
            string path = url;
            if (path.StartsWith("jar:file://"))
                path = path.Substring("jar:file://".Length).Replace("!/", "/");
            else if (path.StartsWith("file://"))
                path = path.Substring("file://".Length);
            text = File.ReadAllText(path);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame every root object not kept by DontDestroyOnLoad goes and the scene is built.</summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadSceneAtEndOfFrame(sceneBuildIndex); }

        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
    }
}
