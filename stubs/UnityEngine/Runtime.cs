// Stand-in for Unity's Debug, Screen, Application, PlayerPrefs and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);

        /// <summary>
        /// This stub draws nothing, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height stay 0 until SetResolution, unlike Unity, which reports the real window
        /// size.
        /// </summary>
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>PERSISTENT_DATA_PATH, or the user's local data folder; the host may point it elsewhere.</summary>
        public static string persistentDataPath { get; set; } = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game");

        /// <summary>The host ends once the frame is done.</summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    /// <summary>Kept in PlayerPrefs.json under Application.persistentDataPath, written at the end of a frame that changed it.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string storePath;
        static bool dirty;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Store Data
        {
            get
            {
                if (storePath != FilePath)
                {
                    storePath = FilePath;
                    store = File.Exists(storePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(storePath)) : new Store();
                    dirty = false;
                }
                return store;
            }
        }

        public static void SetInt(string key, int value)
        {
            dirty |= Data.strings.Remove(key) | !(Data.ints.TryGetValue(key, out int old) && old == value);
            Data.ints[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetString(string key, string value)
        {
            dirty |= Data.ints.Remove(key) | !(Data.strings.TryGetValue(key, out string old) && old == value);
            Data.strings[key] = value;
        }

        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string value) ? value : defaultValue;

        public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            dirty |= Data.ints.Remove(key) | Data.strings.Remove(key);
        }

        public static void DeleteAll()
        {
            Data.ints.Clear();
            Data.strings.Clear();
            dirty = true;
        }

        public static void Save()
        {
            if (!dirty) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
            dirty = false;
        }
    }

    /// <summary>Reads Resources/&lt;path&gt;.prefab beside the game: one component type name a line, '#' lines are notes.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!prefabs.TryGetValue(path, out GameObject prefab))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
                if (!File.Exists(file)) return null;
                prefabs[path] = prefab = GameObject.Prefab(Path.GetFileName(path));
                foreach (string line in File.ReadAllLines(file))
                    if (line.Trim().Length > 0 && !line.StartsWith("#")) prefab.AddComponent(ComponentType(line.Trim()));
            }
            return systemTypeInstance == typeof(GameObject) ? prefab : prefab.GetComponent(systemTypeInstance);
        }

        static Type ComponentType(string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name);
                if (type != null) return type;
            }
            throw new TypeLoadException("No component type " + name);
        }
    }
}
