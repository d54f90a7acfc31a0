// Stand-in for the Unity engine (UnityEngine), which can't be had here: the members that Evledex4Unity.cs calls,
// plus the host's side that Unity's player loop would do (MonoBehaviour.RunFrame, Input.SetTouch).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Evledex.Tests")]

namespace UnityEngine
{
    public class Object
    {
        private string mName = "";

        public string name
        {
            get { return this is Component c ? c.gameObject.name : mName; }
            set { if (this is Component c) c.gameObject.name = value; else mName = value; }
        }

        // There are no scenes here, so nothing is ever destroyed on load.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parent;

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            return children.SelectMany(c => c.SelfAndDescendants()).Prepend(this);
        }
    }

    public class GameObject : Object
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> live = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        private bool active = true;

        public Transform transform { get; }

        public GameObject()
        {
            transform = Attach(new Transform());
            live.Add(this);
        }

        public static GameObject Find(string name)
        {
            // Only the object's own active flag is checked, unlike Unity, where a child of an
            // inactive parent is not found and a name containing '/' is read as a path.
            return live.Find(go => go.active && go.name == name);
        }

        // As in Unity, the component's Awake runs at once.
        public T AddComponent<T>() where T : Component
        {
            var component = Attach((T)Activator.CreateInstance(typeof(T), true));
            typeof(T).GetMethod("Awake", Any)?.Invoke(component, null);
            return component;
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            // Components of inactive objects are included here, unlike Unity's
            // GetComponentsInChildren without includeInactive, which skips them.
            return transform.SelfAndDescendants().SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        // Calls methodName on the component that has it; a string (as Java sends) becomes the parameter's type.
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components)
            {
                var method = component.GetType().GetMethod(methodName, Any);
                if (method == null)
                    continue;
                var type = method.GetParameters()[0].ParameterType;
                method.Invoke(component, new[] { value is string s ? Convert.ChangeType(s, type) : value });
                // Stops at the first component that has the method, unlike Unity, which calls it
                // on every MonoBehaviour of the object.
                return;
            }
            Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        private T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class MonoBehaviour : Component
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public float due;
        }

        private static readonly List<Routine> routines = new List<Routine>();

        // Runs the coroutine up to its first yield at once, as Unity does.
        public void StartCoroutine(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, GameObject.Any);
            var body = (IEnumerator)method.Invoke(this, value == null ? null : new[] { value });
            Resume(new Routine { owner = this, name = methodName, body = body });
        }

        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(r => r.owner == this && r.name == methodName);
        }

        // The host's frame: time moves on by deltaTime, the coroutines that are due resume, then each LateUpdate runs.
        public static void RunFrame(float deltaTime)
        {
            Time.realtimeSinceStartup += deltaTime;
            foreach (var r in routines.Where(r => r.due <= Time.realtimeSinceStartup).ToList())
            {
                if (routines.Remove(r))
                    Resume(r);
            }
            // Runs LateUpdate on inactive objects too, unlike Unity, which calls it only on active
            // and enabled behaviours.
            foreach (var behaviour in GameObject.live.SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList())
                behaviour.GetType().GetMethod("LateUpdate", GameObject.Any)?.Invoke(behaviour, null);
            Input.touches = new Touch[0];
        }

        private static void Resume(Routine r)
        {
            if (!r.body.MoveNext())
                return;
            r.due = Time.realtimeSinceStartup + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(r);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Moves only when RunFrame adds its deltaTime, not with the real clock as in Unity;
        /// WaitForSeconds here waits on it, where Unity uses scaled game time.
        /// </summary>
        public static float realtimeSinceStartup { get; internal set; }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        // The host's touch: it begins at (x, y), in screen pixels with y from the bottom, for the next frame only.
        public static void SetTouch(float x, float y)
        {
            touches = new[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Began } };
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Kept in memory for the process's life.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public void Dispose() { }
    }

    // The Java class of that full name is the C# stand-in of that name in this assembly.
    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly Type type;

        public AndroidJavaClass(string className)
        {
            type = typeof(AndroidJavaClass).Assembly.GetType(className)
                ?? throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Call(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)Call(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)type.GetField(fieldName).GetValue(null);
        }

        private object Call(string methodName, object[] args)
        {
            var method = type.GetMethod(methodName, args.Select(a => a.GetType()).ToArray())
                ?? throw new MissingMethodException(type.FullName, methodName);
            return method.Invoke(null, args);
        }
    }
}
