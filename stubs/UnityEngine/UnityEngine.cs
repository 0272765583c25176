// Stand-in for the Unity engine, not Unity: the members the scripts call, doing what Unity does with them,
// and the frame step that the host (example/) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Quaternion { }
    public struct Rect { public Rect(float x, float y, float width, float height) { } }
    public struct Color { public static Color white; }
    public class GUIStyleState { public Color textColor; }
    public class GUIStyle { public int fontSize; public GUIStyleState normal = new(); }
    public enum KeyCode { Escape, Mouse0 }
    public static class Mathf { public static float Round(float f) => MathF.Round(f); }
    public static class Random { static readonly System.Random rng = new(); public static int Range(int min, int max) => rng.Next(min, max); }
    /// <summary>
    /// deltaTime is a fixed 0.02 seconds per step, whereas Unity measures it for each frame.
    /// </summary>
    public static class Time { public const float deltaTime = 0.02f; public static float time; }
    public static class Screen { public static int width = 800; public static bool lockCursor; }
    public static class Input { public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key); }

    public class Object
    {
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var from = original as GameObject ?? ((Component)original).gameObject;
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in from.components)
            {
                var part = (Component)c.MemberwiseClone();
                part.gameObject = copy;
                copy.components.Add(part);
            }
            Engine.objects.Add(copy);
            return original is GameObject ? copy : copy.components[from.components.IndexOf((Component)original)];
        }

        public static void Destroy(GameObject obj, float seconds = 0) => Engine.destroys.Add((obj, Time.time + seconds));
    }

    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public Transform transform = new();
        internal List<Component> components = new();
        /// <summary>
        /// Unlike in Unity, the constructor does not put the object into the scene; only objects
        /// added to Engine.objects are found, stepped or collided.
        /// </summary>
        public GameObject(string name) { this.name = name; }
        public GameObject gameObject => this;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform
    {
        /// <summary>
        /// forward is a field that only LookAt sets, and rotation never changes it, whereas Unity
        /// derives forward from rotation.
        /// </summary>
        public Vector3 position, forward = new(0, 0, 1);
        public Quaternion rotation;
        public Vector3 localPosition => position;
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 point)
        {
            var d = point - position;
            var length = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (length > 0) forward = d * (1 / length);
        }
    }

    /// <summary>
    /// Bodies here move only by their velocity, with no gravity, which Unity applies by default.
    /// </summary>
    public class Rigidbody : Component { public Vector3 velocity; }
    public class Collider : Component { }
    public class Collision { public Collider collider; public GameObject gameObject; }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) Engine.coroutines.Add(routine); }
    }

    // A real HTTP GET; the coroutine that yields it goes on in the next frame. A failed request leaves text empty.
    public class WWW
    {
        static readonly HttpClient http = new();
        public string text = "";
        /// <summary>
        /// The request runs to completion inside the constructor and blocks the step, whereas
        /// Unity's WWW downloads in the background.
        /// </summary>
        public WWW(string url) { try { text = http.GetStringAsync(url).Result; } catch (Exception) { } }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style = null) => Engine.gui.Add(text);
        public static bool Button(Rect position, string text) { Engine.gui.Add("[" + text + "]"); return Engine.click == text; }
        public static string TextField(Rect position, string text, int maxLength)
        {
            if (Engine.typed != null) text = Engine.typed.Length > maxLength ? Engine.typed[..maxLength] : Engine.typed;
            Engine.gui.Add("<" + text + ">");
            return text;
        }
    }

    public static class Application
    {
        public static bool quit;
        public static void LoadLevel(string name) => Engine.level = name;
        public static void Quit() => quit = true;
    }

    // The host's side: the scene, this frame's input, what the GUI drew, and the frame step.
    public static class Engine
    {
        public static List<GameObject> objects = new();
        public static List<string> gui = new();
        public static HashSet<KeyCode> keys = new();
        public static string click, typed, level, scene;
        public static Action<string> loader;
        internal static List<IEnumerator> coroutines = new();
        internal static List<(GameObject obj, float time)> destroys = new();
        static HashSet<(GameObject, GameObject)> touching = new();

        public static void Load(string name)
        {
            objects.Clear(); gui.Clear(); coroutines.Clear(); destroys.Clear(); touching.Clear();
            scene = name;
            loader(name);
        }

        static List<MonoBehaviour> Behaviours() => objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static object Send(MonoBehaviour b, string message, params object[] args) =>
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);

        public static void Step()
        {
            Time.time += Time.deltaTime;
            foreach (var e in coroutines.ToList()) if (!e.MoveNext()) coroutines.Remove(e);
            foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; if (Send(b, "Start") is IEnumerator e) b.StartCoroutine(e); }
            foreach (var b in Behaviours()) Send(b, "Update");
            foreach (var r in objects.SelectMany(g => g.components.OfType<Rigidbody>())) r.transform.position += r.velocity * Time.deltaTime;
            var bodies = objects.Where(g => g.GetComponent<Collider>() != null).ToList();
            var now = new HashSet<(GameObject, GameObject)>();
            foreach (var a in bodies)
                foreach (var b in bodies)
                {
                    var d = a.transform.position - b.transform.position;
                    // Contact here is only closeness on the ground plane, under 1.5 apart in x and
                    // z, rather than Unity's collider shapes, and no OnCollisionExit is ever sent.
                    if (a == b || d.x * d.x + d.z * d.z >= 1.5f * 1.5f) continue;
                    now.Add((a, b));
                    var collision = new Collision { collider = b.GetComponent<Collider>(), gameObject = b };
                    foreach (var m in a.components.OfType<MonoBehaviour>().ToList())
                        Send(m, touching.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter", collision);
                }
            touching = now;
            gui.Clear();
            foreach (var b in Behaviours()) Send(b, "OnGUI");
            foreach (var d in destroys.Where(d => d.time <= Time.time).ToList()) { destroys.Remove(d); objects.Remove(d.obj); }
            if (level != null) { var next = level; level = null; Load(next); }
            keys.Clear();
            click = typed = null;
        }
    }
}
