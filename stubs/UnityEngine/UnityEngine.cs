// Plain stand-in for the Unity engine, so that the game's scripts run without it: only the members
// the scripts and the host (example/) call. It draws nothing; the host prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class TextArea : Attribute
    {
        public TextArea(int minLines, int maxLines) { }
    }

    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object =>
            GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        // Unloads the scene now loaded: objects created from here on make up the next one.
        public static void LoadEmptyScene() => scene = new List<GameObject>();

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity's AddComponent runs the new component's Awake at once. Here nothing runs until
            // the host sends Awake, after it has wired the fields.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        // Calls the method of that name, private or public, on every component that has one.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
            {
                // A missing method is skipped silently here, unlike Unity, whose SendMessage logs
                // an error when no component receives it.
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Renderer : Component
    {
        public Material[] materials;
    }

    public class Material : Object
    {
        public Color color;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Sprite : Object { }

    public static class Resources
    {
        // Unity packs Assets/Resources; here it is the Resources folder beside the running program.
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new T { name = Path.GetFileNameWithoutExtension(file) };
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        // Seconds since the last frame, set by whoever plays the frames.
        public static float deltaTime;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Button : MonoBehaviour { }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners)
            {
                call();
            }
        }
    }
}
