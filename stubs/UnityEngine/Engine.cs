// A plain stand-in for the Unity engine: the scenes, the frame loop, input, saved values, sound,
// animation and the log. What the player would see or hear is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The host's side: the start registers the scenes and steps the frames.
    /// </summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static string scene;
        internal static string next;
        internal static bool tap;

        internal static void Register(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Takes obj and the objects below it out of the scene, to be copied by Instantiate.
        /// </summary>
        internal static GameObject Prefab(GameObject obj)
        {
            objects.RemoveAll(obj.tree.Contains);
            return obj;
        }

        /// <summary>
        /// One frame: Start where due, FixedUpdate, the contacts that begin, Update, the invokes and
        /// destroys that are due.
        /// </summary>
        internal static void Step(bool tapped)
        {
            if (next != null)
            {
                objects.Clear();
                scene = next;
                next = null;
                scenes[scene]();
            }
            tap = tapped;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            Run("FixedUpdate");
            Contacts();
            Run("Update");
            foreach (var invoke in invokes.Where(i => Due(i.time)).ToList())
            {
                invokes.Remove(invoke);
                if (objects.Contains(invoke.script.gameObject))
                {
                    invoke.script.Call(invoke.method);
                }
            }
            foreach (var destroy in destroys.Where(d => Due(d.time)).ToList())
            {
                destroys.Remove(destroy);
                if (destroy.obj is GameObject gone && objects.Contains(gone))
                {
                    objects.RemoveAll(gone.tree.Contains);
                    Console.WriteLine("   gone: " + gone.name);
                }
            }
            tap = false;
            Time.frameCount++;
        }

        /// <summary>
        /// Whether a time is reached, allowing for the frames' float steps.
        /// </summary>
        static bool Due(float time)
        {
            return time <= Time.time + 0.001f;
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(s => s.isActiveAndEnabled).ToList();
        }

        static void Run(string method)
        {
            foreach (var script in Scripts())
            {
                if (script.isActiveAndEnabled)
                {
                    script.Call(method);
                }
            }
        }

        /// <summary>
        /// Tells both objects of each pair of colliders that begin to overlap: OnTriggerEnter when
        /// either is a trigger, else OnCollisionEnter. The colliders of one body never touch.
        /// </summary>
        static void Contacts()
        {
            var colliders = Physics.colliders;
            var now = new HashSet<(Collider, Collider)>();
            for (var i = 0; i < colliders.Count; i++)
            {
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.transform.root == b.transform.root || !a.Overlaps(b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                        b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject }, SendMessageOptions.DontRequireReceiver);
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject }, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
            touching = now;
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("   opened: " + url);
        }

        /// <summary>
        /// Replaces the scene with the one registered under name, at the start of the next frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.next = name;
        }
    }

    public static class Input
    {
        /// <summary>
        /// True in the frame of a tap on the screen.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Engine.tap;
        }
    }

    /// <summary>
    /// Saved values, kept in memory.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("   log: " + message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public class Animator : Behaviour
    {
        internal readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.GetValueOrDefault(name);
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("   sound: " + clip.name);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }
}
