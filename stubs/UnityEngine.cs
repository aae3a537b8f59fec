// Stand-in for the parts of the Unity engine that the scripts in src/ call, with the frame step and
// scene registry that the host example drives. Unity itself is not rebuilt: nothing is drawn and no
// physics runs; the host delivers triggers and collisions with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator *(float d, Vector3 v) => new Vector3(d * v.x, d * v.y, d * v.z);
        public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    // Holds only Euler angles in degrees, each kept from 0 to 360: all that Rotate, LookAt and the
    // scripts' copies need.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { eulerAngles = new Vector3((x % 360 + 360) % 360, (y % 360 + 360) % 360, (z % 360 + 360) % 360) };

        public override string ToString() => eulerAngles.ToString();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public void Rotate(Vector3 eulers)
        {
            var e = rotation.eulerAngles;
            rotation = Quaternion.Euler(e.x + eulers.x, e.y + eulers.y, e.z + eulers.z);
        }

        // Turns the forward axis (z) toward the target: yaw about Y, then pitch about X (down is positive).
        public void LookAt(Transform target)
        {
            float dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
            rotation = Quaternion.Euler(-MathF.Atan2(dy, MathF.Sqrt(dx * dx + dz * dz)) * 180 / MathF.PI, MathF.Atan2(dx, dz) * 180 / MathF.PI, 0);
        }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;

        public Collision(GameObject hit) { gameObject = hit; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);

        public void Invoke(string methodName, float time) => Engine.After(time, () => Engine.Call(this, methodName));

        public void StartCoroutine(string methodName) => Engine.Resume(Engine.Call(this, methodName) as IEnumerator);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();

        // A new object joins the current scene, shown.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject FindWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        // Calls the method, public or private, on each component that has it.
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in GetComponents<Component>())
                Engine.Call(component, methodName, value);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

        public static IReadOnlyDictionary<string, int> stored => ints;

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteKey(string key) => ints.Remove(key);
        public static void DeleteAll() => ints.Clear();
    }

    public static class Input
    {
        static KeyCode? released, up;

        // The host releases a key; GetKeyUp answers true for it during the next frame.
        public static void Release(KeyCode key) => released = key;

        internal static void NextFrame() { up = released; released = null; }

        public static bool GetKeyUp(KeyCode key) => up == key;
    }

    public static class Application
    {
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
            Console.WriteLine("Application.Quit: the game asks to close");
        }

        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    // Unity's part: the objects of the current scene, the frame loop and the timers that WaitForSeconds
    // and Invoke wait on.
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(double due, Action then)> timers = new List<(double, Action)>();
        static double clock;
        internal static bool inFrame;

        public static IReadOnlyList<GameObject> objects => scene;

        internal static void After(double seconds, Action then) => timers.Add((clock + seconds, then));

        internal static void Resume(IEnumerator routine)
        {
            try
            {
                if (routine != null && routine.MoveNext())
                    After((routine.Current as WaitForSeconds)?.seconds ?? 0, () => Resume(routine));
            }
            catch (Exception e) { Report(e); }
        }

        // Calls a method, public or private, by name; an exception from it is printed and play goes on.
        public static object Call(object target, string method, params object[] args)
        {
            try { return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        static void Report(Exception e) => Console.WriteLine($"{e.GetType().Name}: {e.Message}\n{e.StackTrace?.Split('\n')[0]}");

        internal static void Clear() { scene.Clear(); timers.Clear(); }

        // One frame of the given seconds: Start once for each behaviour shown, then Update, then the
        // timers that are due by the scaled clock; a scene load asked for in the frame is done at its end.
        public static void Frame(float seconds)
        {
            inFrame = true;
            Input.NextFrame();
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            var behaviours = scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started && b.enabled && b.gameObject.activeSelf))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.started && b.enabled && b.gameObject.activeSelf))
                Call(b, "Update");
            foreach (var timer in timers.Where(t => t.due <= clock).ToList())
            {
                timers.Remove(timer);
                timer.then();
            }
            inFrame = false;
            SceneManager.LoadPending();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;

        // The host registers how each scene is built.
        public static void Register(string name, Action build) => scenes[name] = build;

        // Inside a frame the load waits for the frame's end; from the host it is done at once.
        public static void LoadScene(string name)
        {
            pending = name;
            if (!Engine.inFrame)
                LoadPending();
        }

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            var name = pending;
            pending = null;
            Engine.Clear();
            Console.WriteLine("Scene loaded: " + name);
            scenes[name]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        // Kept between 0 and 1, as Unity's UI does.
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
