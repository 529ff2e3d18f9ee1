// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's
// scripts and the console host call, with a player loop that the host steps one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destroys at once, detaching the object and removing it and its children from
        /// Engine.objects. Unity instead defers destruction to the end of the frame and also
        /// accepts a component, which here fails the cast to GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            gameObject.destroyed = true;
            gameObject.transform.parent = null;
            foreach (Transform child in gameObject.transform.children.ToList())
                Destroy(child.gameObject);
            Engine.objects.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }
        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            // The engine makes components without calling a constructor when the class has no
            // parameterless one.
            Component component = (Component)(type.GetConstructor(Type.EmptyTypes) != null
                ? Activator.CreateInstance(type)
                : RuntimeHelpers.GetUninitializedObject(type));
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A message that no behaviour handles is dropped silently here, while Unity's SendMessage
        /// by default logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.send(b, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position, localPosition, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName, object value)
        {
            StartCoroutine((IEnumerator)Engine.invoke(this, methodName, value));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.resume(new Engine.Routine { owner = this, body = routine });
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(invokeLater(methodName, time));
        }

        IEnumerator invokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.send(this, methodName);
        }
    }

    public class Collider : Component { }
    public class Sprite : Object { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        // Turns about z, then x, then y, the angles in degrees.
        public static Quaternion Euler(float x, float y, float z)
        {
            double h = Math.PI / 360;
            double cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h), cz = Math.Cos(z * h), sz = Math.Sin(z * h);
            return new Quaternion
            {
                x = (float)(sx * cy * cz + cx * sy * sz),
                y = (float)(cx * sy * cz - sx * cy * sz),
                z = (float)(cx * cy * sz - sx * sy * cz),
                w = (float)(cx * cy * cz + sx * sy * sz)
            };
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color blue { get { return new Color { b = 1, a = 1 }; } }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3((float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1);
                    if (v.x * v.x + v.y * v.y + v.z * v.z <= 1) return v;
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum ScreenOrientation { LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// Only sets Engine.quit, which the host's input loop checks; the process is not ended as
        /// Unity's player would be.
        /// </summary>
        public static void Quit() { Engine.quit = true; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

        static Dictionary<string, int> stored()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                        values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
            }
            return values;
        }

        public static int GetInt(string key)
        {
            int value;
            return stored().TryGetValue(key, out value) ? value : 0;
        }

        /// <summary>
        /// Rewrites the whole file, as key=value lines, on every call, unlike Unity, which keeps
        /// changes in memory until PlayerPrefs.Save or quit. The PLAYERPREFS_FILE variable picks
        /// the file.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            stored()[key] = value;
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            stored().Clear();
            File.WriteAllLines(path, new string[0]);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WWW
    {
        static HttpClient client = new HttpClient();
        Task<byte[]> download;

        public WWW(string url)
        {
            Uri uri;
            download = Uri.TryCreate(url, UriKind.Absolute, out uri) ? client.GetByteArrayAsync(uri) : Task.FromResult(new byte[0]);
        }

        public bool isDone { get { return download.IsCompleted; } }
        public int bytesDownloaded { get { return download.Status == TaskStatus.RanToCompletion ? download.Result.Length : 0; } }
    }

    /// <summary>
    /// The host's side of the engine: the scenes it registers, the current scene's objects and the
    /// frame step.
    /// </summary>
    public static class Engine
    {
        public const float frameLength = 1f / 50;
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit;
        internal static string pending;
        static List<Routine> routines = new List<Routine>();
        static double time;
        static int frame;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        public static void Load(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Console.WriteLine("error: no scene named '" + name + "'");
                return;
            }
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            scene = name;
            scenes[name]();
        }

        /// <summary>
        /// Runs one frame; true when it ended by loading a scene.
        /// </summary>
        public static bool Frame()
        {
            Time.deltaTime = frameLength * Time.timeScale;
            time += Time.deltaTime;
            frame++;
            List<MonoBehaviour> behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                send(b, "Start");
            }
            // FixedUpdate runs once a frame, with the same deltaTime as Update, and is skipped at
            // timeScale 0. Unity instead runs it on its own fixed step, which may be zero or
            // several times a frame.
            if (Time.timeScale > 0)
                foreach (MonoBehaviour b in behaviours.Where(live)) send(b, "FixedUpdate");
            foreach (MonoBehaviour b in behaviours.Where(live)) send(b, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.gameObject.destroyed) routines.Remove(r);
                else if (ready(r))
                {
                    routines.Remove(r);
                    resume(r);
                }
            }
            if (pending == null) return false;
            string name = pending;
            pending = null;
            Load(name);
            return true;
        }

        static bool live(MonoBehaviour b) { return !b.gameObject.destroyed && b.gameObject.activeInHierarchy; }

        // Runs a coroutine on to its next yield; null waits a frame, WaitForSeconds scaled time and
        // a WWW its download.
        internal static void resume(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                log(e);
                return;
            }
            r.frame = frame;
            WaitForSeconds seconds = r.body.Current as WaitForSeconds;
            if (seconds != null) r.resumeAt = time + seconds.seconds;
            routines.Add(r);
        }

        static bool ready(Routine r)
        {
            if (r.frame == frame) return false;
            if (r.body.Current is WaitForSeconds) return time >= r.resumeAt;
            WWW www = r.body.Current as WWW;
            return www == null || www.isDone;
        }

        // Calls a message or a method by name, public or not, as the engine does; an exception is
        // printed and the loop goes on.
        public static void send(Component target, string method, params object[] args)
        {
            try
            {
                invoke(target, method, args);
            }
            catch (Exception e)
            {
                log(e);
            }
        }

        internal static object invoke(Component target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m == null ? null : m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
        }

        static void log(Exception e)
        {
            while (e is TargetInvocationException) e = e.InnerException;
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pending = sceneName; }
    }
}
