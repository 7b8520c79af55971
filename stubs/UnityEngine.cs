// Stand-in for the game engine (not the engine itself): only the types and members that src/ calls,
// and Engine, the part of the engine's loop that a host drives: its build list of scenes, the
// objects of the loaded scene, frames, held keys and trigger contacts.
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
        public string name;

        /// <summary>A component of that type on an active object, else null.</summary>
        public static Object FindObjectOfType(Type type) =>
            Engine.Objects.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        /// <summary>A new object, as the engine does it, belongs to the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        /// <summary>Switching an object off ends the routines of its scripts.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
                Engine.routines.RemoveAll(r => r.owner.gameObject == this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield; the frames go on with it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(r);
            Engine.Step(r);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 point)
        {
            var way = point - position;
            if (way.magnitude > 0)
                forward = way / way.magnitude;
        }

        /// <summary>Turns position and facing about an axis through point, by degrees.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            position = point + Turn(position - point, axis / axis.magnitude, angle * (float)Math.PI / 180);
            forward = Turn(forward, axis / axis.magnitude, angle * (float)Math.PI / 180);
        }

        static Vector3 Turn(Vector3 v, Vector3 k, float radians)
        {
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            var cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
            return v * cos + cross * sin + k * ((k.x * v.x + k.y * v.y + k.z * v.z) * (1 - cos));
        }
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

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public static class Time
    {
        public static float time => (float)Engine.clock;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.Down.Contains(key);
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>A desktop player unless the host asks for an Android device.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static int loadedLevel => Engine.loaded;

        /// <summary>Takes effect at the start of the next frame; names match whatever their case.</summary>
        public static void LoadLevel(string name)
        {
            int index = Engine.Scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                Debug.Log($"Scene '{name}' couldn't be loaded: it is not in the build list");
            else
                Engine.pending = index;
        }

        public static void LoadLevel(int index) => Engine.pending = index;

        public static void Quit()
        {
            Debug.Log("Application quits");
            Engine.quit = true;
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public enum ScreenOrientation { AutoRotation, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation = ScreenOrientation.AutoRotation;
    }

    /// <summary>Ints kept in PlayerPrefs.txt in the working folder, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Read()
        {
            var prefs = new Dictionary<string, int>();
            if (File.Exists(path))
                foreach (var pair in File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2))
                    prefs[pair[0].Trim()] = int.Parse(pair[1]);
            return prefs;
        }

        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        public bool loop;
        public void Play() => Debug.Log("Play " + clip?.name);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("PlayOneShot " + clip?.name);
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component { }

    public class Canvas : Behaviour { }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class HideInInspector : Attribute { }

    /// <summary>The engine's loop, as a host drives it.</summary>
    public static class Engine
    {
        public static readonly List<(string name, Action setUp)> Scenes = new List<(string, Action)>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();
        public static int loaded = -1;
        public static int pending = -1;
        public static bool quit;

        /// <summary>Scaled time since the start, kept in double so that frames add up exactly enough.</summary>
        public static double clock;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double at;
        }

        internal static readonly List<Routine> routines = new List<Routine>();

        /// <summary>The scene's objects go and the host sets up the scene at that index.</summary>
        public static void Load(int index)
        {
            Objects.Clear();
            routines.Clear();
            loaded = index;
            pending = -1;
            Scenes[index].setUp();
        }

        /// <summary>
        /// One frame: a load asked for comes first; scaled time moves on; each enabled script of an
        /// active object gets Start once, before its first Update; then the routines that are due.
        /// Keys stay held until the host lets them go; they are down in the first frame only.
        /// </summary>
        public static void Frame(float seconds)
        {
            if (pending >= 0)
                Load(pending);
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (var script in Scripts())
                if (!script.started && Live(script))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (var script in Scripts())
                if (script.started && Live(script))
                    Call(script, "Update");
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && clock >= r.at - 1e-6)
                    Step(r);
            Down.Clear();
        }

        /// <summary>The object meets the player: OnTriggerEnter, with its collider, on the active scripts.</summary>
        public static void Touch(GameObject other)
        {
            foreach (var script in Scripts())
                if (Live(script))
                    Call(script, "OnTriggerEnter", other.GetComponent<Collider>());
        }

        internal static void Step(Routine r)
        {
            if (r.body.MoveNext())
                r.at = clock + ((r.body.Current as WaitForSeconds)?.seconds ?? 0f);
            else
                routines.Remove(r);
        }

        /// <summary>The scripts on the active objects.</summary>
        public static List<MonoBehaviour> Scripts() =>
            Objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour script) => script.enabled && script.gameObject.activeSelf;

        /// <summary>Calls a script's method by name, private or not; what it throws is logged, as the engine does.</summary>
        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            try
            {
                script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }
}
