// Stand-in for Unity's player loop, time, input and scene loading. Engine is this stand-in's own
// host-facing part: the host registers the build list, presses keys and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        class Timer
        {
            public Object owner;
            public double at;
            public int frame;
            public Action action;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static int pendingScene = -1;
        static bool building;
        internal static double now;
        static int frame;
        internal static Scene activeScene;

        public static bool QuitRequested { get; internal set; }

        /// <summary>Adds a scene to the build list, or replaces the one of that name.</summary>
        public static void AddScene(string name, Action build)
        {
            int index = buildList.FindIndex(s => s.name == name);
            if (index < 0) buildList.Add((name, build));
            else buildList[index] = (name, build);
        }

        public static void PressKey(KeyCode key) => pressed.Add(key);

        /// <summary>Ends every object and timer and sets time back to zero; the build list stays.</summary>
        public static void Reset()
        {
            Clear();
            pendingScene = -1;
            now = 0;
            frame = 0;
            Time.timeScale = 1f;
            QuitRequested = false;
            pressed.Clear();
            activeScene = default;
        }

        public static void Run(float seconds)
        {
            for (long frames = (long)Math.Round(seconds / FrameTime); frames > 0; frames--) Step();
        }

        /// <summary>One frame: scene load, Start, triggers, Update, due Invokes and coroutines, destroys.</summary>
        public static void Step()
        {
            if (pendingScene >= 0) Load();
            frame++;
            // Every frame here lasts exactly FrameTime times timeScale; in Unity deltaTime follows
            // real frame time.
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            (down, pressed) = (pressed, down);
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.started && Live(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            Physics.Triggers(ref touching);
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && Live(mb)) Send(mb, "Update");
            foreach (Timer t in timers.ToArray())
                if (t.frame <= frame && t.at <= now && timers.Remove(t) && !t.owner.destroyed) Guard(t.action);
            down.Clear();
            foreach (Object o in doomed.ToArray()) Kill(o);
            doomed.Clear();
            // PlayerPrefs are written every frame here; Unity writes them only on Save or on
            // quitting.
            PlayerPrefs.Save();
        }

        internal static void LoadScene(int index)
        {
            if (index >= 0 && index < buildList.Count) pendingScene = index;
            else Debug.LogError("Scene " + index + " couldn't be loaded because it is not in the build list");
        }

        internal static int SceneIndex(string name) => buildList.FindIndex(s => s.name == name);

        static void Load()
        {
            int index = pendingScene;
            pendingScene = -1;
            Clear();
            activeScene = new Scene(buildList[index].name, index);
            building = true;
            try { buildList[index].build(); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray()) Wake(go);
        }

        static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            objects.Clear();
            timers.Clear();
            doomed.Clear();
            touching.Clear();
        }

        static void Kill(Object o)
        {
            o.destroyed = true;
            if (o is GameObject go)
            {
                objects.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeSelf;

        /// <summary>Awake for each script of an active scene object, once; held back while a scene is built.</summary>
        internal static void Wake(GameObject go)
        {
            if (building || !go.inScene || !go.activeSelf || go.destroyed) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.awoken)
                {
                    mb.awoken = true;
                    Send(mb, "Awake");
                }
        }

        internal static void Schedule(Object owner, double delay, Action action) =>
            timers.Add(new Timer { owner = owner, at = now + delay, frame = frame + 1, action = action });

        /// <summary>Runs a coroutine to its next yield; WaitForSeconds and null resume it later.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            Guard(() => more = routine.MoveNext());
            if (more) Schedule(owner, routine.Current is WaitForSeconds w ? w.seconds : 0, () => Resume(owner, routine));
        }

        /// <summary>Calls a script's method by name, private ones too, as Unity sends its messages.</summary>
        internal static void Send(Object target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) Guard(() => method.Invoke(target, args));
        }

        // A script's exception is printed and the frame goes on, as in Unity.
        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException t ? t.InnerException : e;
                Console.Error.WriteLine(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
            }
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.now;
    }

    /// <summary>
    /// Only these six keys exist, and their numbers are not Unity's, where Escape is 27 and the
    /// arrows start at 273.
    /// </summary>
    public enum KeyCode { None, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        /// <summary>True during the one frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    /// <summary>A load takes effect at the start of the next frame: the old scene's objects end, statics stay.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(Engine.SceneIndex(sceneName));

        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);

        public static Scene GetActiveScene() => Engine.activeScene;
    }
}
