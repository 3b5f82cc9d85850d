// Stand-in for the Unity engine (not Unity's code): the frame loop, scene loading, coroutines,
// time, input, screen, PlayerPrefs and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Set by the host: the level names and what builds a level's objects.
        internal static string[] levels;
        internal static Action<int> build;
        internal static int pendingLevel = -1;
        internal static bool loading, quit;
        internal static double time;
        internal static int frameCount;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int frame;
        }

        // Replaces every scene object; the new objects get their fields first, then Awake.
        internal static void Load(int level)
        {
            foreach (var o in objects.ToArray()) Kill(o);
            routines.Clear();
            Physics.pairs.Clear();
            Application.loadedLevel = level;
            Debug.Log("load " + levels[level]);
            loading = true;
            build(level);
            loading = false;
            foreach (var o in objects.ToArray()) Awake(o);
        }

        // Awake for each component that is active now and was not awoken before.
        internal static void Awake(GameObject go)
        {
            if (loading || !objects.Contains(go)) return;
            foreach (var t in go.transform.Tree())
                if (t.gameObject.activeInHierarchy)
                    foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        if (!b.awoken)
                        {
                            b.awoken = true;
                            Call(b, "Awake");
                        }
        }

        internal static void Frame()
        {
            time += Time.deltaTime;
            frameCount++;
            for (bool any = true; any;)
            {
                any = false;
                foreach (var b in Live())
                    if (!b.started && b.Live)
                    {
                        b.started = any = true;
                        Call(b, "Start");
                    }
            }
            Physics.Triggers();
            foreach (var b in Live()) if (b.started && b.Live) Call(b, "Update");
            foreach (var r in routines.ToArray())
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (time >= r.until && frameCount > r.frame) Step(r);
            foreach (var a in Components<Animator>()) if (a.Live) a.Step();
            GUI.drawn.Clear();
            foreach (var b in Live()) if (b.Live) Call(b, "OnGUI");
            Input.Clear();
            foreach (var o in destroys.ToArray()) Kill(o);
            destroys.Clear();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level);
            }
        }

        static MonoBehaviour[] Live() => Components<MonoBehaviour>().Where(b => b.Live).ToArray();

        // Every component of type T in the scene, taken before any of them runs.
        internal static T[] Components<T>() => objects.ToArray().SelectMany(o => o.components.OfType<T>()).ToArray();

        static void Kill(Object o)
        {
            if (o is GameObject go)
            {
                foreach (var t in go.transform.Tree().ToArray())
                {
                    objects.Remove(t.gameObject);
                    t.gameObject.destroyed = true;
                    t.gameObject.components.ForEach(c => c.destroyed = true);
                }
                go.transform.parent = null;
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // Runs to the first yield at once.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        static void Step(Routine r)
        {
            routines.Remove(r);
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            r.until = r.body.Current is WaitForSeconds w ? time + w.seconds - 1e-4 : 0;
            r.frame = frameCount;
            routines.Add(r);
        }

        // Calls a method of any access with no argument or one, as Unity's messages do.
        internal static bool Call(MonoBehaviour b, string name, object arg = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        internal static bool Send(GameObject go, string name, object arg)
        {
            bool found = false;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) found |= Call(b, name, arg);
            return found;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        // Outlives scene loads.
        public static float timeScale = 1;
        /// <summary>
        /// Unlike Unity, where deltaTime is the measured frame time scaled by timeScale, every
        /// frame here lasts 1/30 s times timeScale.
        /// </summary>
        public static float deltaTime => timeScale / 30f;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(Engine.levels, name));
        public static void LoadLevel(int index) => Engine.pendingLevel = index;
        public static void Quit() => Engine.quit = true;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
        public static float GetFloat(string key, float defaultValue = 0) =>
            values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
    }

    public enum KeyCode { Escape = 27 }
    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    // Input for the current frame, set by the host. Clicks are in screen pixels from the top left.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static Vector2? click;

        public static bool GetKeyDown(string name) => keys.Any(k => k.ToString().ToLowerInvariant() == name);
        /// <summary>
        /// Here GetKeyUp is true on the same frame a key is given, as GetKeyDown is; Unity reports
        /// it on the frame the key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && click != null;
        /// <summary>
        /// Unlike Unity, where GetMouseButton stays true while the button is held, here it is true
        /// only on the click's frame.
        /// </summary>
        public static bool GetMouseButton(int button) => GetMouseButtonDown(button);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        internal static void Clear()
        {
            keys.Clear();
            touches.Clear();
            click = null;
            GUI.clickUsed = false;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 x 800 here, while Unity gives the real window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 800;
        public static bool lockCursor, showCursor = true;
    }

    public static class Debug
    {
        internal static readonly List<string> log = new List<string>();

        public static void Log(object message)
        {
            log.Add(message.ToString());
            Console.WriteLine(message);
        }
        public static void LogError(object message) => Log("Error: " + message);
        // No renderer: nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
