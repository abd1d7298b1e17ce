// Stand-in for Unity's UnityEngine (objects, components and the frame loop); not Unity's code.
// Written from what this project's scripts call, so that they run under .NET without the engine.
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

        // The object or component leaves the scene at once.
        public static void Destroy(Object obj)
        {
            // Unity defers the destruction until after the current frame's updates. Here the
            // object is gone from Find and from Step's lists at once.
            if (obj == null || obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                GameObject.all.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
                foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
            }
            else if (obj is Component component) component.gameObject.components.Remove(component);
        }

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Unlike Unity, SetActive calls no OnEnable or OnDisable. It only changes the flag that
        /// Find, Step and Raycast read.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake inside AddComponent on an active object. Here, Awake and Start
            // wait for the next Engine.Step, so fields set right after AddComponent are already in
            // place when they run.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SendMessage(string methodName, object value)
        {
            // Every component is tried, and one without the method is skipped. Where no component
            // has it, nothing is logged, unlike Unity, which by default reports a message with no
            // receiver as an error.
            foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    // No rotation or scale: position is the parent's position plus localPosition.
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 up = new Vector3(0, 1, 0);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 keep = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    }

    public class RectTransform : Transform { }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(string methodName) => Engine.Run(this, (IEnumerator)Engine.Call(this, methodName));
        public void StartCoroutine(string methodName, object value) => Engine.Run(this, (IEnumerator)Engine.Call(this, methodName, value));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Run(this, Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Call(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // The stand-in's own: the engine's frame loop, which the host drives.
    public static class Engine
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static double now;
        static int frame;
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int wakeFrame;
            public double wakeAt;
        }

        // One frame of the given seconds: Awake, Start, Update, then the coroutines that are due.
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            frame++;
            MonoBehaviour[] live = GameObject.all.ToArray().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour m in live.Where(m => !m.awoken)) if (Running(m)) { m.awoken = true; Call(m, "Awake"); }
            foreach (MonoBehaviour m in live.Where(m => !m.started)) if (Running(m)) { m.started = true; Call(m, "Start"); }
            foreach (MonoBehaviour m in live) if (Running(m)) Call(m, "Update");
            foreach (Routine r in routines.ToArray()) if (!r.owner || (frame >= r.wakeFrame && now >= r.wakeAt)) Resume(r);
            Input.pressed.Clear();
        }

        static bool Running(MonoBehaviour m) => m && m.gameObject.activeInHierarchy;

        internal static object Call(object target, string methodName, params object[] args) =>
            target.GetType().GetMethod(methodName, Flags)?.Invoke(target, args);

        internal static void Run(MonoBehaviour owner, IEnumerator body) => Resume(new Routine { owner = owner, body = body });

        // Runs the coroutine to its next yield: null waits a frame, WaitForSeconds waits scaled time.
        static void Resume(Routine r)
        {
            routines.Remove(r);
            if (!r.owner || !r.body.MoveNext()) return;
            r.wakeFrame = frame + 1;
            r.wakeAt = r.body.Current is WaitForSeconds wait ? now + wait.seconds : 0;
            routines.Add(r);
        }
    }
}
