// Stand-in for the Unity engine: only the members that src/ calls. No physics is simulated and
// nothing is drawn; the host's side (scenes, frames, input) is the Engine class in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Stops the object at once; a GameObject takes its components with it. Null is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            // Unity delays the actual destruction until after the current Update loop; this stub
            // marks the object destroyed and removes it at once.
            obj.destroyed = true;
            var gameObject = obj as GameObject;
            if (gameObject != null)
            {
                Engine.objects.Remove(gameObject);
                foreach (var each in gameObject.components)
                    each.destroyed = true;
            }
            var component = obj as Component;
            if (component != null)
                component.gameObject.components.Remove(component);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var gameObject = target as GameObject;
            if (gameObject != null)
                gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A new object named after the original with "(Clone)"; components are not copied.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unity clones the original together with its components and children; this stub makes
            // an empty object that has only the name and the placement.
            var clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public Transform transform { get; private set; }
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake during AddComponent on an active object; in this stub, Awake waits
            // for the next Engine.Frame.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            // Unity treats a name containing '/' as a path and skips inactive objects; this stub
            // only compares the whole name.
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour { }

    public class Animator : Behaviour { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object { }

    public class GUISkin : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }

        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        /// <summary>
        /// Moves at most maxDistanceDelta towards target, landing exactly on it when within reach.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var distance = (float)Math.Sqrt((target - current).sqrMagnitude);
            if (distance <= maxDistanceDelta)
                return target;
            return current + (target - current) * (maxDistanceDelta / distance);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion { }

    /// <summary>
    /// Holds no value: nothing is drawn.
    /// </summary>
    public struct Color
    {
        public static Color black { get { return new Color(); } }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Engine.SceneName; } }

        public static void LoadLevel(int index)
        {
            LoadLevel(index >= 0 && index < Engine.sceneOrder.Count ? Engine.sceneOrder[index] : "#" + index);
        }

        /// <summary>
        /// Takes effect at the end of the frame; an unknown or empty name is logged and nothing loads.
        /// </summary>
        public static void LoadLevel(string name)
        {
            if (string.IsNullOrEmpty(name) || !Engine.sceneOrder.Contains(name))
                Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the build");
            else
                Engine.pending = name;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.HasQuit = true;
        }
    }

    /// <summary>
    /// Kept in memory, in Engine.Prefs.
    /// </summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key) { return Engine.Prefs.GetValueOrDefault(key) is int value ? value : 0; }

        public static void SetInt(string key, int value) { Engine.Prefs[key] = value; }

        public static string GetString(string key) { return Engine.Prefs.GetValueOrDefault(key) as string ?? ""; }

        public static void SetString(string key, string value) { Engine.Prefs[key] = value; }

        public static bool HasKey(string key) { return Engine.Prefs.ContainsKey(key); }

        public static void DeleteAll() { Engine.Prefs.Clear(); }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keyDown == key; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }

        /// <summary>
        /// Unity links the message to the context object without changing its text; this stub
        /// appends the object's name, which the tests look for.
        /// </summary>
        public static void LogError(object message, Object context) { LogError(message + " (" + context.name + ")"); }
    }

    public static class Gizmos
    {
        /// <summary>
        /// Unity draws the line in the Scene view; this stub only logs it.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { Debug.Log("Gizmo line " + from + " to " + to); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
