// Stand-in for the Unity engine, which is not rebuilt: only what the game's scripts call of it, run
// the way Unity runs scripts, and Host, which plays the engine's part for the example and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class MultilineAttribute : Attribute { }

    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null check here; Unity's operator also gives false for a destroyed object, while
        /// an object passed to Destroy in this stub still reads true.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        // Clones the component's object into the scene; its components wake once all are there.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            var source = original.gameObject;
            // The clone keeps the source's name, whereas Unity adds a (Clone) suffix to it.
            var clone = new GameObject(source.name);
            clone.SetActive(false);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var copy = (Component)c.MemberwiseClone();
                copy.awake = copy.started = false;
                clone.Add(copy);
            }
            clone.SetActive(source.activeSelf);
            return clone.GetComponent<T>();
        }

        public static void Destroy(Object obj)
        {
            // Unity's Destroy accepts any Object and destroys it after the current frame's
            // updates; this stub takes only a GameObject, casting to it, and removes it from the
            // scene at once.
            var go = (GameObject)obj;
            go.SetActive(false);
            Host.objects.Remove(go);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = null)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (activeSelf) c.Enable();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            foreach (var c in components.ToArray())
                if (value) c.Enable(); else c.Send("OnDisable");
        }
    }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Enable()
        {
            if (!awake) { awake = true; Send("Awake"); }
            Send("OnEnable");
        }

        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform { }
    public class Canvas : Component { }
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    // Keeps its parameters; a trigger reads true once set, as nothing here consumes it.
    public class Animator : Component
    {
        readonly Dictionary<string, bool> parameters = new();
        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true from here on in this stub; in Unity it turns false once the clip
        /// ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    // Not Unity's: the engine's part, the scene's objects and the frame loop.
    public static class Host
    {
        public static readonly List<GameObject> objects = new();

        // One frame: Start once before a component's first Update, then Update, on every active object.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var c in objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToArray())
            {
                if (!c.started) { c.started = true; c.Send("Start"); }
                c.Send("Update");
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
