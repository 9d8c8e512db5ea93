// Stand-in for the game engine's services (UnityEngine): scene loading by the project's scene list,
// the user data folder, PlayerPrefs kept in a file, art from the Resources folder, the log, the
// screen and game time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        static string[] scenes;

        // The project's build settings: ProjectSettings/SceneList.txt, line N holding build index N.
        internal static string[] Scenes
        {
            get
            {
                if (scenes == null)
                    scenes = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "SceneList.txt"))
                        .Where(l => l.Trim().Length > 0).Select(l => l.Trim()).ToArray();
                return scenes;
            }
        }

        public static string loadedLevelName { get { return Scenes[loadedLevel]; } }
        internal static int loadedLevel;

        // The scene changes at the end of the frame.
        public static void LoadLevel(string name)
        {
            int index = Array.IndexOf(Scenes, name);
            if (index < 0) Debug.LogError("Scene '" + name + "' is not in the scene list and cannot be loaded");
            else EngineHost.pendingScene = index;
        }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Scenes.Length) Debug.LogError("Scene " + index + " is not in the scene list and cannot be loaded");
            else EngineHost.pendingScene = index;
        }

        // No browser here: the address is printed and remembered.
        public static string lastURL;
        public static void OpenURL(string url)
        {
            lastURL = url;
            Console.WriteLine("OpenURL: " + url);
        }

        // The user data folder; the variable ESCAPE_DATA_DIR points it elsewhere.
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("ESCAPE_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "escape-game");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    // Integer preferences, written to a file in the user data folder on each change.
    public static class PlayerPrefs
    {
        internal static string loadedFrom;
        static Dictionary<string, int> values = new Dictionary<string, int>();

        static Dictionary<string, int> Values
        {
            get
            {
                string file = FilePath;
                if (file != loadedFrom)
                {
                    loadedFrom = file;
                    values = new Dictionary<string, int>();
                    if (File.Exists(file))
                        foreach (var line in File.ReadAllLines(file))
                        {
                            int tab = line.LastIndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
                        }
                }
                return values;
            }
        }

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static void Write()
        {
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Write();
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Write();
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        // A sprite stands where the project ships Resources/<path>.png; the same asset each time.
        public static T Load<T>(string path) where T : Object, new()
        {
            Object asset;
            if (!loaded.TryGetValue(path, out asset))
            {
                if (path == null || !File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
                asset = new T { name = path };
                loaded[path] = asset;
            }
            return asset as T;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
    }
}

namespace UnityEngine.SceneManagement
{
}
