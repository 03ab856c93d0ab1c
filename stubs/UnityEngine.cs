// Stand-in for the Unity engine, not the engine: only the members that the scripts in src/ call, and a
// small frame loop (Engine) that does the engine's part: lifecycle calls, coroutines, circle triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.tag);
            (copy.transform.position, copy.transform.rotation) = (position, rotation);
            foreach (var part in original.parts.Skip(1)) part.CopyTo(copy);
            Engine.Call(copy, "Awake");
            return copy;
        }
        /// <summary>
        /// Removes the object at once, where Unity destroys it at the end of the frame; a component
        /// passed here removes nothing, where Unity would remove that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
        /// <summary>
        /// Inactive objects are searched too, unlike Unity, which skips them.
        /// </summary>
        public static T FindObjectOfType<T>() => Engine.scene.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        public string tag;
        public bool activeSelf = true;
        internal bool kept;
        internal List<Component> parts = new();
        // Made in the scene, as a scene load does; a prefab is made with inScene false.
        public GameObject(string tag = "Untagged", bool inScene = true)
        {
            this.tag = tag;
            AddComponent<Transform>();
            if (inScene) Engine.scene.Add(this);
        }
        public GameObject gameObject => this;
        public Transform transform => (Transform)parts[0];
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() => (T)new T().CopyTo(this);
        public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            owner.parts.Add(copy);
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public void Rotate(float x, float y, float z) => rotation.angle += z;
        public void Translate(float x, float y, float z)
        {
            double a = rotation.angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            Move((float)(x * cos - y * sin), (float)(x * sin + y * cos));
        }
        internal void Move(float dx, float dy) => position = position with { x = position.x + dx, y = position.y + dy };
    }

    public record struct Vector2(float x, float y);
    public record struct Vector3(float x, float y, float z);
    public struct Quaternion { public float angle; } // only the turn about z, in degrees
    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class Collider2D : Component { public float radius = 1; }
    public class AudioClip : Object { public string name; }
    public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) => this.seconds = seconds; }

    // There is no sound device: a played clip is printed.
    public class AudioSource : Component { public void PlayOneShot(AudioClip clip) => Console.WriteLine("plays " + clip?.name); }

    public static class Resources
    {
        public static T Load<T>(string path) where T : AudioClip, new() =>
            Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Length > 0 ? new T { name = path } : null;
    }

    public static class Input { public static bool GetKeyDown(string name) => Engine.keys.Contains(name); }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Log(message);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    // The frame loop: its caller steps it one frame of 1/60 s at a time, with the keys pressed in that frame.
    public static class Engine
    {
        public static List<GameObject> scene = new();
        internal static string[] keys = { };
        static int frame;
        static List<(MonoBehaviour owner, IEnumerator routine, int wake)> routines = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Step(params string[] pressed)
        {
            keys = pressed;
            frame++;
            var live = scene.Where(g => g.activeSelf).SelectMany(g => g.parts.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in live.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
            foreach (var b in live) Call(b, "Update");
            foreach (var r in routines.Where(r => frame >= r.wake || !Alive(r.owner)).ToArray())
            {
                routines.Remove(r);
                if (Alive(r.owner)) Resume(r.owner, r.routine);
            }
            foreach (var body in scene.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
                body.transform.Move(body.velocity.x / 60, body.velocity.y / 60);
            var colliders = scene.Select(g => g.GetComponent<Collider2D>()).Where(c => c != null).ToArray();
            // Any two overlapping circles raise OnTriggerEnter2D on both, with no Rigidbody2D
            // needed, unlike Unity, which needs one on at least one of them.
            var now = colliders.SelectMany(a => colliders.Where(b => a != b && Math.Pow(a.transform.position.x - b.transform.position.x, 2)
                + Math.Pow(a.transform.position.y - b.transform.position.y, 2) < Math.Pow(a.radius + b.radius, 2)).Select(b => (a, b))).ToHashSet();
            foreach (var (a, b) in now.Except(touching)) Call(a.gameObject, "OnTriggerEnter2D", b);
            touching = now;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, frame + (int)Math.Ceiling(((WaitForSeconds)routine.Current).seconds * 60 - 1e-3)));
        }

        // Calls a lifecycle or message method on behaviours that are still in the scene.
        internal static void Call(GameObject g, string method, params object[] args)
        {
            foreach (var b in g.parts.OfType<MonoBehaviour>().ToArray()) Call(b, method, args);
        }

        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            if (Alive(b) && args.All(a => a is not Component c || Alive(c)))
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
        }

        static bool Alive(Component c) => scene.Contains(c.gameObject);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        // The build list: one scene builder for each build index, filled by the start.
        public static List<Action> builds = new();
        static int active;
        public static Scene GetActiveScene() => new Scene { buildIndex = active };
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= builds.Count)
            {
                Console.WriteLine($"error: no scene at build index {sceneBuildIndex}");
                return;
            }
            // The new scene is built at once, inside the caller, where Unity finishes the load
            // after the current frame.
            Engine.scene.RemoveAll(g => !g.kept);
            int before = Engine.scene.Count;
            active = sceneBuildIndex;
            builds[sceneBuildIndex]();
            foreach (var g in Engine.scene.Skip(before).ToArray()) Engine.Call(g, "Awake");
        }
    }
}
