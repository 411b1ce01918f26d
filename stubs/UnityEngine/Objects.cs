// Stand-in for Unity's scene objects: game objects, components, behaviours, messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; } = "";
    }

    public class Font : Object { }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                PlayerLoop.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // This object's and its active children's components, the object itself first.
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeSelf)
                return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        // Calls the method on every behaviour of this object by reflection; a method that returns
        // an IEnumerator is started as a coroutine.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == methodName && m.GetParameters().Length <= (value == null ? 0 : 1))
                    .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
                if (method == null)
                    continue;
                received = true;
                if (PlayerLoop.Invoke(behaviour, method, method.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine)
                    behaviour.StartCoroutine(routine);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, null, options);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition { get; set; }

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform = value; value.children.Add(this); }
        }
    }

    public class MeshRenderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the routine at once up to its first yield; the player loop resumes it from there.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            PlayerLoop.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => routine.done = true;

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        object wait;
        int frame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        // Whether what the routine yielded is over: the end of this frame, a time, a download, or
        // else the next frame.
        internal bool Ready(bool endOfFrame) => !done && (wait is WaitForEndOfFrame ? endOfFrame : !endOfFrame && PlayerLoop.frame > frame && wait switch
        {
            WaitForSeconds seconds => Time.time >= seconds.until,
            WWW www => www.isDone,
            _ => true,
        });

        internal void Step()
        {
            frame = PlayerLoop.frame;
            try
            {
                if (routine.MoveNext())
                    wait = routine.Current;
                else
                    done = true;
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogError(owner.GetType().Name + ": " + e);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float until;
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
    }

    public class WaitForEndOfFrame { }
}
