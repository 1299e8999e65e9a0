// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that the
// game's scripts, Common and the example host call. Engine runs the frames that Unity would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Marks the object destroyed at once, so it equals null for the rest of the frame; Unity
        /// delays destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.MarkDestroyed();
        }

        internal virtual void MarkDestroyed()
        {
            destroyed = true;
        }

        /// <summary>Clones the GameObject with its components and children.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone keeps the original's name and the rotation argument is ignored; Unity
            // appends "(Clone)" to the name and applies the rotation.
            GameObject go = original.Clone(null);
            go.transform.position = position;
            return go;
        }

        /// <summary>
        /// Throws InvalidCastException for a component; Unity also accepts a component and keeps
        /// its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            // Includes components on inactive GameObjects; Unity's FindObjectsOfType skips
            // inactive objects.
            return Engine.objects.Where(go => !go.destroyed).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            // Also searches inactive children; Unity's GetComponentInChildren skips them unless
            // includeInactive is true.
            return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject go = new GameObject(name);
            go.activeSelf = activeSelf;
            go.transform.position = transform.position;
            go.transform.localScale = transform.localScale;
            go.transform.parent = parent;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                Component copy = c.Copy();
                copy.gameObject = go;
                go.components.Add(copy);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Clone(go.transform);
            }
            return go;
        }

        internal override void MarkDestroyed()
        {
            base.MarkDestroyed();
            Engine.objects.Remove(this);
            components.ForEach(c => c.destroyed = true);
            transform.children.ForEach(c => c.gameObject.MarkDestroyed());
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Coroutine { owner = this, routine = routine });
        }

        // The engine calls Awake, Start and Update by name, private or not.
        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    /// <summary>The frame loop and the pointer, driven by the host in place of the engine.</summary>
    public static class Engine
    {
        const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static float time;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;
        }

        internal static void Resume(Coroutine co)
        {
            coroutines.Remove(co);
            if (co.routine.MoveNext())
            {
                // A yield of null is due at once, so a coroutine started during Update resumes in
                // that same frame; Unity resumes it in the next frame.
                co.resumeAt = time + (co.routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
                coroutines.Add(co);
            }
        }

        /// <summary>Runs frames of 1/60 s: Start, Update, coroutines that are due, tweens.</summary>
        public static void RunFrames(int count)
        {
            for (int frame = 0; frame < count; frame++)
            {
                time += FrameTime;
                MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
                // Start is also called for behaviours on inactive objects; Unity calls Start only
                // once the object is active.
                foreach (MonoBehaviour b in behaviours.Where(b => !b.started && !b.destroyed))
                {
                    b.started = true;
                    b.Call("Start");
                }
                // Checks only the object's own flag; Unity also skips an object whose parent is
                // inactive.
                foreach (MonoBehaviour b in behaviours.Where(b => !b.destroyed && b.gameObject.activeSelf))
                {
                    b.Call("Update");
                }
                foreach (Coroutine co in coroutines.ToArray())
                {
                    if (co.owner.destroyed)
                    {
                        coroutines.Remove(co);
                    }
                    else if (time >= co.resumeAt)
                    {
                        Resume(co);
                    }
                }
                DG.Tweening.Tween.StepAll(FrameTime);
                Input.buttonDown = Input.buttonUp = false;
            }
        }

        /// <summary>Moves the pointer and presses or releases the button for the next frame.</summary>
        public static void SetMouse(Vector2 position, bool pressed)
        {
            Input.mousePosition = position;
            Input.buttonDown = pressed && !Input.held;
            Input.buttonUp = !pressed && Input.held;
            Input.held = pressed;
        }
    }

    public static class Input
    {
        internal static bool buttonDown, buttonUp, held;
        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// The button argument is ignored, so every button reads the same state, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return buttonDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return buttonUp;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Sprite : Object
    {
        public Rect rect;
    }

    public class LineRenderer : Component
    {
        public int sortingOrder;
        public float startWidth, endWidth;
        public Color startColor = new Color(1, 1, 1), endColor = new Color(1, 1, 1);
        Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get { return positions.Length; }
            set { Array.Resize(ref positions, value); }
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    /// <summary>An orthographic camera at the origin: the screen centre is the world origin.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// Returns any camera; Unity's Camera.main is the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        /// <summary>
        /// Ignores the camera's transform and the input z, and always gives z 0; Unity uses z as
        /// the distance from the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - Screen.width / 2f) * UnitsPerPixel, (position.y - Screen.height / 2f) * UnitsPerPixel, 0f);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x / UnitsPerPixel + Screen.width / 2f, position.y / UnitsPerPixel + Screen.height / 2f, 0f);
        }
    }

    public static class Screen
    {
        public static int width => 540;
        public static int height => 960;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string identifier => "com.wordgame.puzzle";

        // The phone would open the address; here it is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is exclusive.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1f;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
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
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class Material : Object
    {
    }

    /// <summary>Saved values, kept in memory.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory, so values are lost when the process ends; Unity saves them to disk.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>There are no sound files: a clip is a blank placeholder with the asked name.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("Sound: " + clip.name);
        }
    }
}
