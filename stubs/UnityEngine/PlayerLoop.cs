// Stand-in for Unity's player loop and the engine's static services: time, screen, input,
// application, player preferences and the log. The host steps the frames and feeds the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 1 / 30f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;

        // One frame in Unity's order: Start, Update, coroutines, OnGUI, the end of the frame.
        // Downloads started in the last frame have finished before it begins.
        public static void Frame()
        {
            WWW.WaitAll();
            frame++;
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    if (Call(behaviour, "Start") is IEnumerator routine)
                        behaviour.StartCoroutine(routine);
                }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                Call(behaviour, "Update");
            Resume(false);
            GUI.BeginFrame();
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                Call(behaviour, "OnGUI");
            GUI.EndFrame();
            Resume(true);
            coroutines.RemoveAll(c => c.done);
        }

        public static void Pause()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                MethodInfo method = behaviour.GetType().GetMethod("OnApplicationPause");
                if (method != null)
                    Invoke(behaviour, method, method.GetParameters().Length == 0 ? null : new object[] { true });
            }
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (coroutine.Ready(endOfFrame))
                    coroutine.Step();
        }

        static object Call(MonoBehaviour behaviour, string name)
        {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return method == null ? null : Invoke(behaviour, method, null);
        }

        // As in Unity, an exception is logged and the frame goes on.
        internal static object Invoke(MonoBehaviour behaviour, MethodInfo method, object[] arguments)
        {
            try
            {
                return method.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(behaviour.GetType().Name + "." + method.Name + ": " + e.InnerException);
                return null;
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public static class Input
    {
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Vector3 mousePosition { get; internal set; }
        public static KeyCode? keyDown { get; internal set; }
        public static bool GetKey(KeyCode key) => keyDown == key;
    }

    public static class Application
    {
        public static bool isEditor => false;
        public static string persistentDataPath { get; internal set; }
        public static bool quitting { get; private set; }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit() => quitting = true;
    }

    // Kept as key=value lines in a file in the data folder.
    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Load() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => Load().TryGetValue(key, out string value) ? int.Parse(value) : 0;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Load();
            prefs[key] = value.ToString();
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }
}
