// A stand-in for the Unity engine: only the members the game's scripts call, and the engine's part
// that runs them (the scene's objects, the frame loop, the mouse and keyboard, the scenes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public record struct Vector2(float x, float y);

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at a sixtieth of a second, unlike Unity, where deltaTime is the measured length of
        /// the last frame.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    public enum KeyCode { Space }

    // play/ and the tests hold the button and the key and set the cursor; a press or release
    // is seen only in the frame it happens.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld, spaceHeld;
        internal static bool mouseWas, spaceWas;
        /// <summary>
        /// The button argument is ignored: one held flag serves every button, unlike Unity, which
        /// tracks each button apart.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => mouseHeld && !mouseWas;
        public static bool GetMouseButtonUp(int button) => !mouseHeld && mouseWas;
        public static bool GetKeyDown(KeyCode key) => spaceHeld && !spaceWas;
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    // Position is the parent's position plus localPosition: no rotation or scale.
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class LineRenderer : Component
    {
        Vector3[] points = new Vector3[0];
        public Color startColor, endColor;
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
    }

    // Orthographic, one screen unit to one world unit.
    public class Camera : Component
    {
        /// <summary>
        /// Takes the first object with any Camera, unlike Unity, which returns the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
    }

    public class GameObject
    {
        public string name;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? Engine.objects.Where(o => o.transform.parent == transform).Select(o => o.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    }

    // The engine's frame loop over the loaded scene's objects.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        static GameObject pressed;

        static void Send(IEnumerable<MonoBehaviour> scripts, string message)
        {
            foreach (var s in scripts.ToList())
                s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, null);
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject o) => o == null ? new MonoBehaviour[0] : o.components.OfType<MonoBehaviour>();

        public static void Frame()
        {
            var scripts = objects.SelectMany(Scripts).ToList();
            var starting = scripts.Where(s => !s.started).ToList();
            starting.ForEach(s => s.started = true);
            Send(starting, "Start");
            Send(scripts, "FixedUpdate");

            // The object under the cursor: the nearest with a sprite within half a unit in x and y.
            var p = Camera.main.ScreenToWorldPoint(Input.mousePosition) with { z = 0 };
            // Unity sends mouse messages only to objects with a collider under the cursor; here a
            // SpriteRenderer in range is enough.
            var under = objects.Where(o => o.GetComponent<SpriteRenderer>() != null
                    && Mathf.Abs(o.transform.position.x - p.x) <= 0.5f && Mathf.Abs(o.transform.position.y - p.y) <= 0.5f)
                .OrderBy(o => Vector3.Distance(o.transform.position, p)).FirstOrDefault();
            if (Input.GetMouseButtonDown(0)) { pressed = under; Send(Scripts(pressed), "OnMouseDown"); }
            if (Input.mouseHeld) Send(Scripts(pressed), "OnMouseDrag");
            Send(Scripts(under), "OnMouseOver");

            Send(scripts, "Update");
            Input.mouseWas = Input.mouseHeld;
            Input.spaceWas = Input.spaceHeld;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex);

    // The scenes in build order, each a method that builds its objects.
    public static class SceneManager
    {
        public static List<Action> scenes = new List<Action>();
        static int active;

        public static Scene GetActiveScene() => new Scene(active);

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
            {
                Console.Error.WriteLine($"Scene with build index {sceneBuildIndex} couldn't be loaded: it is not in the build.");
                return;
            }
            // The scene is rebuilt at once, inside this call, unlike Unity, where LoadScene
            // completes in the next frame.
            Engine.objects.Clear();
            active = sceneBuildIndex;
            scenes[sceneBuildIndex]();
        }
    }
}
