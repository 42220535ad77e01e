// Stand-in for the Unity engine (assembly UnityEngine): only the members the game's scripts call.
// It draws nothing. It does the engine's part for example/ and tests/: AddComponent runs Awake,
// SendMessage runs a script's message, live objects are kept for Find, FindObjectOfType and
// Camera.main (the newest first), Instantiate copies an object with its components and children,
// and scene loads, sounds and Java calls are logged to the console.
namespace UnityEngine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)((GameObject)(Object)original).Copy(null);
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which keeps the object when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.live.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            live.Insert(0, this);
            // Every object here starts with a RectTransform, unlike Unity, where a plain new
            // GameObject gets a Transform.
            Add(new RectTransform());
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public static GameObject Find(string name)
        {
            // Matches the name only, unlike Unity, which also treats a name containing '/' as a
            // path through the hierarchy.
            return live.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            T component = Add(Activator.CreateInstance<T>());
            SendMessage(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Runs the named message (Start, Update, …) on each script of this object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
                SendMessage(component, methodName);
        }

        private static void SendMessage(Component component, string methodName)
        {
            // A missing method is skipped silently, unlike Unity's default SendMessage, which logs
            // an error when no receiver is found.
            MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) : null;
            if (method != null)
                method.Invoke(component, null);
        }

        private T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
            copy.activeSelf = activeSelf;
            copy.components.Clear();
            foreach (Component component in components)
                copy.Add(component.Clone());
            copy.transform.children = new List<Transform>();
            copy.transform.parent = parent;
            if (parent != null)
                parent.children.Add(copy.transform);
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            foreach (Component component in copy.components)
                SendMessage(component, "Awake");
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; internal set; }
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// worldPositionStays is ignored and localPosition never changes, unlike Unity, which
        /// adjusts the local position when the argument is true.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (this.parent != null)
                this.parent.children.Remove(this);
            this.parent = parent;
            if (parent != null)
                parent.children.Add(this);
        }

        /// <summary>
        /// Looks only at direct children by exact name, unlike Unity, which also accepts a '/'
        /// path.
        /// </summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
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

        public override string ToString()
        {
            return string.Format("({0}, {1})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", x, y, z);
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Fixed at 16:9 in this stub, unlike Unity, which derives the aspect from the screen or
        /// viewport.
        /// </summary>
        public float aspect = 16f / 9f;

        /// <summary>
        /// Returns any active object's Camera with no tag check, unlike Unity, which wants an
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return minInclusive < maxExclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("PlayClipAtPoint " + (clip == null ? "null" : clip.name) + " " + position);
        }
    }

    public class Sprite : Object
    {
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public class AndroidJavaObject
    {
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("AndroidJavaClass " + className + "." + fieldName);
            // Returns the default value of T in this stub, unlike Unity, which reads the Java
            // static field.
            return default(T);
        }
    }
}

namespace UnityEngine.UI
{
    using System;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private Action listeners;

            public void AddListener(Action call)
            {
                listeners += call;
            }

            /// <summary>A click.</summary>
            public void Invoke()
            {
                if (listeners != null)
                    listeners();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Debug.Log("LoadScene " + sceneBuildIndex);
        }
    }
}
