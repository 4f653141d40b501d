// A stand-in for the Unity engine, not Unity: only the members that src/, the example and the tests
// call, and Engine in place of Unity's player loop and scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>A clone with copies of the original's components, started like any new object.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = original.transform.position;
            foreach (var component in original.components)
            {
                copy.Attach((Component)component.MemberwiseClone());
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; internal set; } = true;

        public GameObject()
        {
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            foreach (var component in components.ToList())
            {
                Engine.Call(component, value ? "OnEnable" : "OnDisable");
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (activeSelf)
            {
                Engine.Call(component, "OnEnable");
            }
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            if (components.ToList().Count(component => Engine.Call(component, methodName, value)) == 0)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

        public static void print(object message) => Debug.Log(message);
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string name) => bools.GetValueOrDefault(name);

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    /// <summary>
    /// Not in Unity: the scene and the player loop, for the example and the tests.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes =
            new List<(MonoBehaviour target, string method, float due)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static float time;

        /// <summary>Starts a new empty scene, as loading a level does.</summary>
        public static void LoadScene()
        {
            objects.Clear();
            invokes.Clear();
            started.Clear();
            time = 0;
        }

        /// <summary>
        /// Runs a frame of the given seconds: game time goes on, each behaviour of an active object
        /// gets Start once before its first Update, Invokes that are due run, then Update.
        /// </summary>
        public static void Frame(float seconds)
        {
            time += seconds;
            for (MonoBehaviour behaviour; (behaviour = Live().FirstOrDefault(b => !started.Contains(b))) != null;)
            {
                started.Add(behaviour);
                Call(behaviour, "Start");
            }
            foreach (var invoke in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(invoke);
                Call(invoke.target, invoke.method);
            }
            foreach (var behaviour in Live().Where(started.Contains))
            {
                if (behaviour.gameObject.activeSelf)
                {
                    Call(behaviour, "Update");
                }
            }
        }

        static List<MonoBehaviour> Live() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>
        /// Gives each unset public GameObject, Animator and Text field a new object, in place of the
        /// references that the scene holds.
        /// </summary>
        public static void Fill(MonoBehaviour behaviour)
        {
            foreach (var field in behaviour.GetType().GetFields())
            {
                if (field.GetValue(behaviour) != null)
                {
                    continue;
                }
                if (field.FieldType == typeof(GameObject))
                {
                    field.SetValue(behaviour, new GameObject());
                }
                else if (field.FieldType == typeof(Animator) || field.FieldType == typeof(UI.Text))
                {
                    field.SetValue(behaviour, new GameObject().AddComponent(field.FieldType));
                }
            }
        }

        /// <summary>Calls a method by name, private ones included, as Unity does; false if there is none.</summary>
        internal static bool Call(object target, string name, params object[] args)
        {
            var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
