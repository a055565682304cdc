// Stand-in for the Unity engine's core (UnityEngine): objects, components, transforms, math, input,
// time and the application. No rendering or physics: it holds the scene's objects in a list that the
// console player (player/) loads, runs frame by frame and feeds with input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Unity's bool test: false for null or destroyed.
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        public static T FindObjectOfType<T>() where T : Component => (T)FindObjectOfType(typeof(T));

        public static Component FindObjectOfType(Type type) =>
            GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        public static void Destroy(Object o)
        {
            // Unity defers destruction to the end of the frame; here the object is marked at once
            // and a component leaves its object's list at once.
            o.destroyed = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            if (o is GameObject g) g.components.ForEach(part => part.destroyed = true);
        }

        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        // Called once a frame on active objects, after the scripts.
        internal virtual void Advance(float deltaTime) { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Calls a message method (Awake, Update, OnTriggerEnter2D, an animation event...) if the
        // script has one; an exception is printed, as Unity's console shows it, and play goes on.
        internal void Call(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                Debug.Log(inner.GetType().Name + ": " + inner.Message + "\n" + string.Join("\n", inner.StackTrace.Split('\n').TakeWhile(l => !l.Contains("System.Reflection"))));
            }
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            // Unity gives a new GameObject a plain Transform; this stub gives a RectTransform.
            transform = AddComponent<RectTransform>();
            all.Add(this);
        }

        public bool activeSelf => active;
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();

        /// <summary>
        /// Unity sends OnDisable on deactivation and OnEnable only to enabled scripts; this stub
        /// sends OnEnable to every script on activation and nothing on deactivation.
        /// </summary>
        public void SetActive(bool value)
        {
            bool enabling = value && !active;
            active = value;
            if (enabling)
            {
                foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) script.Call("OnEnable");
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Unity reports an error when no script has the method; this stub then does nothing.
        /// </summary>
        public void SendMessage(string method, object value = null)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(method, value == null ? new object[0] : new[] { value });
            }
        }
    }

    public class Transform : Component
    {
        // No parents here, so world and local positions are one.
        public Vector3 position;
        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform
    {
        public Rect rect = new Rect { width = 100 };
    }

    public struct Rect
    {
        public float width;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        // Component by component and unclamped, as Unity's.
        public static Color operator +(Color x, Color y) => new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/60 s in this stub; Unity's is the real frame time.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
    }

    public enum KeyCode { Escape }

    public class HideInInspector : Attribute { }

    public class Collider2D : Behaviour { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AnimationClip : Object { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Unity's main camera is the first enabled one tagged MainCamera; here it is any Camera on
        /// an active object.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
    }

    // Set by the player for the next frame.
    public static class Input
    {
        internal static KeyCode? key;
        internal static bool held, down;
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode k) => key == k;
        /// <summary>
        /// Unity's GetKeyUp is true on the release frame; here it matches GetKeyDown.
        /// </summary>
        public static bool GetKeyUp(KeyCode k) => key == k;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
    }

    public static class Application
    {
        internal static string levelToLoad;
        internal static bool quit;

        // The scene is loaded after the current command or frame; the last request wins.
        public static void LoadLevel(string name)
        {
            Debug.Log("LoadLevel " + name);
            levelToLoad = name;
        }

        public static void Quit()
        {
            Debug.Log("Quit");
            quit = true;
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }
}
