// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, plus the
// host part that the Unity player does itself (Engine: scene roots and the frame loop). It does the
// scene's part plainly: AddComponent adds [RequireComponent] types first, fills each null
// [SerializeField] field of a Unity type with a new child object carrying that component, then calls
// Awake; Transform.Find creates the named child; GetComponent adds a missing component.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Start and Update run only when the host calls Engine.RunFrame. RunFrame gathers behaviours
    /// from the active roots downwards, calls Start once on each one not yet started, then calls
    /// Update on each whose hierarchy is still active. Nothing here has Unity's enabled flag,
    /// OnEnable/OnDisable or Destroy.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        internal void Attach(GameObject owner)
        {
            gameObject = owner;
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
            Engine.AddRoot(this);
        }

        public Transform transform { get; }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public IReadOnlyList<Component> Components => components;

        /// <summary>
        /// Only the flag changes here, whereas Unity also calls OnEnable or OnDisable on the
        /// object's behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// The scene is not written, so a component the code asks for is the one the scene would
        /// have had: a missing one is added.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType) ?? AddComponent(type);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (!components.Any(c => require.m_Type0.IsInstanceOfType(c)))
                {
                    AddComponent(require.m_Type0);
                }
            }
            Component component = (Component)Activator.CreateInstance(type, true);
            component.Attach(this);
            components.Add(component);
            Engine.FillSerializedFields(component);
            // Awake runs at once even on an inactive object, unlike Unity, which waits to call
            // Awake until the object becomes active.
            Engine.Call(component, "Awake");
            return component;
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            if (newParent == null)
            {
                Engine.AddRoot(gameObject);
            }
            else
            {
                Engine.RemoveRoot(gameObject);
                newParent.children.Add(this);
            }
        }

        /// <summary>
        /// Finds a child by name or path ("a/b"); the code is the only record of the layout, so a
        /// missing child is created as the scene would have had it.
        /// </summary>
        public Transform Find(string n)
        {
            Transform node = this;
            foreach (string part in n.Split('/'))
            {
                Transform child = node.children.FirstOrDefault(c => c.name == part);
                if (child == null)
                {
                    child = new GameObject(part).transform;
                    child.SetParent(node);
                }
                node = child;
            }
            return node;
        }

        public void SetAsLastSibling()
        {
            // A root object stays where it is in this stub, whereas Unity moves it last among the
            // scene's root objects.
            if (parent != null)
            {
                parent.children.Remove(this);
                parent.children.Add(this);
            }
        }
    }

    /// <summary>
    /// The host's part of the Unity player: the scene's root objects and the frame loop that calls
    /// Start and Update on active behaviours.
    /// </summary>
    public static class Engine
    {
        private static readonly List<GameObject> roots = new List<GameObject>();

        public static IReadOnlyList<GameObject> Roots => roots;

        public static void NewScene()
        {
            roots.Clear();
            Application.quitRequested = false;
        }

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        public static void RunFrame()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToList())
            {
                Collect(root, behaviours);
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
        }

        private static void Collect(GameObject go, List<MonoBehaviour> behaviours)
        {
            if (!go.activeSelf)
            {
                return;
            }
            behaviours.AddRange(go.Components.OfType<MonoBehaviour>());
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Collect(go.transform.GetChild(i).gameObject, behaviours);
            }
        }

        internal static void Call(Component component, string message)
        {
            for (Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(component, null);
                    return;
                }
            }
        }

        internal static void FillSerializedFields(Component component)
        {
            for (Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.GetCustomAttribute<SerializeField>() != null;
                    if (!serialized || field.GetValue(component) != null)
                    {
                        continue;
                    }
                    if (field.FieldType == typeof(GameObject))
                    {
                        GameObject child = new GameObject(field.Name);
                        child.transform.SetParent(component.transform);
                        field.SetValue(component, child);
                    }
                    else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
                    {
                        Transform child = new GameObject(field.Name).transform;
                        child.SetParent(component.transform);
                        field.SetValue(component, child.gameObject.GetComponent(field.FieldType));
                    }
                }
            }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color operator /(Color c, float d)
        {
            return new Color(c.r / d, c.g / d, c.b / d, c.a / d);
        }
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

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
    }

    public class Sprite : Object
    {
    }

    public struct Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Abs(float f) => Math.Abs(f);
        public static int Abs(int value) => Math.Abs(value);
        public static float Log(float f) => (float)Math.Log(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static int Max(int a, int b) => Math.Max(a, b);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static int Min(int a, int b) => Math.Min(a, b);
    }

    /// <summary>
    /// Seedable and deterministic: the same InitState seed gives the same draws.
    /// </summary>
    public static class Random
    {
        private static System.Random generator = new System.Random(0);

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>The int form excludes max; an empty range gives min.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive <= minInclusive)
            {
                return minInclusive;
            }
            return generator.Next(minInclusive, maxExclusive);
        }

        /// <summary>The float form includes both ends.</summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            double t = generator.Next() / (double)(int.MaxValue - 1);
            return minInclusive + (maxInclusive - minInclusive) * (float)t;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Log and LogError both write to standard error, unlike Unity's console and player
            // log; LogError only adds a prefix.
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("error: " + message);
        }
    }

    public static class Application
    {
        /// <summary>Set by Quit; the player ends when it sees it.</summary>
        public static bool quitRequested;

        /// <summary>The data folder: LIFESIM_DATA when set, else ~/.lifesim.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("LIFESIM_DATA");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lifesim");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url)
        {
            // The URL is only printed to standard output, whereas Unity opens it in the system
            // browser.
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    /// <summary>Keeps int preferences in prefs.txt under the data folder.</summary>
    public static class PlayerPrefs
    {
        private static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

        /// <summary>
        /// Unity caches preferences and writes them on Save or quit, but this stub rereads the
        /// whole file on every GetInt and rewrites it on every SetInt. A line is split at its last
        /// '=', so a key may contain '=' and a value may not.
        /// </summary>
        private static Dictionary<string, int> Read()
        {
            Dictionary<string, int> values = new Dictionary<string, int>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int split = line.LastIndexOf('=');
                    values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                }
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    /// <summary>The game ships no art: every asset asked for is a blank placeholder.</summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            Object placeholder = (Object)Activator.CreateInstance(systemTypeInstance);
            placeholder.name = path;
            return placeholder;
        }
    }
}
