// Stand-in for the Unity player loop: the scene table the host fills, scene loading and ending, and the frame
// (Start, trigger messages, Update, coroutines, end-of-frame Destroy and LoadLevel). Not a Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            internal MonoBehaviour owner;
            internal string name;
            internal IEnumerator body;
            internal double wake;
            internal int frame;
            internal bool done;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        static Action[] scenes;
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int load = -1;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double time;
        static int frame;

        // Fills the scene table (the host's builders, by index) and loads scene 0 on a clean state.
        public static void Boot(params Action[] builders)
        {
            scenes = builders;
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            load = -1;
            quit = false;
            Time.timeScale = 1;
            Input.key = KeyCode.None;
            Input.axes.Clear();
            Input.mouse = Input.mouseBefore = false;
            Input.touchCount = 0;
            PlayerPrefs.Load();
            scenes[0]();
        }

        // Takes a built object (with its children) out of the scene: it is never updated, found or collided.
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
                Prefab(child.gameObject);
            return prefab;
        }

        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            Start();
            Triggers();
            // Of Unity's messages, this stub sends only Start, Update, the trigger messages and
            // OnDestroy. Unity also sends Awake, OnEnable, FixedUpdate and LateUpdate, which are
            // never called here.
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
                Call(b, "Update", null);
            foreach (Routine r in routines.ToArray())
                if (!r.done && r.frame < frame && time >= r.wake - 1e-6)
                    r.done = r.owner.destroyed || !Step(r);
            routines.RemoveAll(r => r.done);
            Input.key = KeyCode.None;
            Input.mouseBefore = Input.mouse;
            for (int i = 0; i < doomed.Count; i++)
                Kill(doomed[i]);
            doomed.Clear();
            if (load >= 0)
            {
                End();
                scenes[load]();
                load = -1;
            }
        }

        // Ends the loaded scene, on a LoadLevel or when the game closes: each object is destroyed.
        public static void End()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent is null).ToArray())
                Kill(g);
            doomed.Clear();
            routines.Clear();
        }

        // Start on behaviours not yet started: first thing in a frame, and before a UI event that the host passes on.
        public static void Start()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                if (Call(b, "Start", null) is IEnumerator body)
                    Run(b, body, null);
            }
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        internal static List<Collider2D> Colliders() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        internal static void Run(MonoBehaviour owner, IEnumerator body, string name)
        {
            Routine r = new Routine { owner = owner, name = name, body = body };
            if (Step(r))
                routines.Add(r);
        }

        static bool Step(Routine r)
        {
            if (!r.body.MoveNext())
                return false;
            r.frame = frame;
            // Only WaitForSeconds delays a routine here. Any other yielded value, such as another
            // coroutine or WaitForEndOfFrame, sets wake to 0 and resumes next frame, whereas Unity
            // waits for that coroutine or for the end of the frame.
            r.wake = r.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            return true;
        }

        internal static object Call(MonoBehaviour target, string method, object value)
        {
            (Type, string) key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal static void Send(GameObject target, string method, object value)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray())
                Call(b, method, value);
        }

        // Boxes that overlap get Enter once, Stay each frame, and Exit when they part.
        static void Triggers()
        {
            List<Collider2D> live = Colliders();
            (Collider2D c, Vector2 min, Vector2 max)[] boxes = live.Select(c => (c, c.Min, c.Max)).OrderBy(b => b.Item2.y).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            // Any two overlapping enabled boxes on different objects exchange trigger messages.
            // The isTrigger flag, a Rigidbody2D and the layer collision matrix are never checked,
            // while Unity needs a trigger and a Rigidbody2D and applies the matrix.
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length && boxes[j].min.y <= boxes[i].max.y; j++)
                    if (boxes[i].c.gameObject != boxes[j].c.gameObject && boxes[j].min.x <= boxes[i].max.x && boxes[i].min.x <= boxes[j].max.x)
                        now.Add(boxes[i].c.id < boxes[j].c.id ? (boxes[i].c, boxes[j].c) : (boxes[j].c, boxes[i].c));
            foreach ((Collider2D a, Collider2D b) in now)
                Pair(a, b, touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach ((Collider2D a, Collider2D b) in touching)
                if (!now.Contains((a, b)) && live.Contains(a) && live.Contains(b))
                    Pair(a, b, "OnTriggerExit2D");
            touching = now;
        }

        static void Pair(Collider2D a, Collider2D b, string message)
        {
            Send(a.gameObject, message, b);
            Send(b.gameObject, message, a);
        }

        static void Kill(Object o)
        {
            if (o.destroyed)
                return;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray())
                    Kill(child.gameObject);
                foreach (Component c in g.components.ToArray())
                    Kill(c);
                g.destroyed = true;
                g.transform.Attach(null);
                objects.Remove(g);
                return;
            }
            Component component = (Component)o;
            component.destroyed = true;
            component.gameObject.components.Remove(component);
            foreach (Routine r in routines)
                if (ReferenceEquals(r.owner, component))
                    r.done = true;
            if (component is MonoBehaviour b)
                Call(b, "OnDestroy", null);
        }
    }
}
