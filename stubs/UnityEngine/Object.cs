// Stand-in for the Unity engine (not rebuilt): its scene objects, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the members the scripts in src/ call, and Host, the stand-in's
// own entry with which the host runs the scene's frames as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        // Takes effect at the end of the frame, or t seconds later.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj)
            {
                Host.destroys.Add((obj, Time.now + t));
            }
        }

        // Components on active objects, disabled ones included.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        internal virtual void Kill()
        {
            destroyed = true;
        }

        // A destroyed object is equal to null and false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object obj) => obj != null;
        public override bool Equals(object other) => other is Object obj && this == obj;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        /// <summary>
        /// Only the flag changes in this stub. Unity would also call OnEnable or OnDisable, and
        /// Awake on a first activation.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Awake runs here even on an inactive object. Unity waits until the object becomes
            // active.
            Host.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => Tree().SelectMany(g => g.components.OfType<T>()).ToArray();

        // Itself first, then its active children, depth first.
        IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.Tree()));

        public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        /// <summary>
        /// A tag that is not defined gives null in this stub, whereas Unity throws for it.
        /// </summary>
        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        // Calls the method, private or public, on each MonoBehaviour of the object.
        public void SendMessage(string methodName, object value)
        {
            // A message that no script receives passes silently here, whereas Unity by default
            // logs an error.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                Host.Call(behaviour, methodName, value);
            }
        }

        /// <summary>
        /// No OnDestroy is called on the object's scripts here, unlike Unity.
        /// </summary>
        internal override void Kill()
        {
            base.Kill();
            foreach (Component component in components.ToArray())
            {
                component.Kill();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Kill();
            }
            Host.scene.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        internal override void Kill()
        {
            base.Kill();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs the routine at once up to its first yield; the frames run the rest.
        public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { owner = this, routine = routine });

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        /// <summary>
        /// Positions stand alone in this stub: moving a parent does not carry its children with it,
        /// as it does in Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The stand-in's own, not Unity's: the host's entry that runs the scene in fixed frames.
    /// </summary>
    public static class Host
    {
        public const float FrameTime = 1f / 60f;
        // Set by Application.Quit, so the host ends.
        public static bool quit;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;
        // Waits end within this much, so float and double seconds agree.
        const double Slack = 1e-4;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double wakeAt;
            public int frame;
        }

        /// <summary>
        /// Runs frames for the span: Start, Update, agents, coroutines, then the frame's Destroys.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
            {
                frame++;
                Time.now += Time.deltaTime;
                MonoBehaviour[] behaviours = scene.ToArray().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
                foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && Live(b)))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Live(b)))
                {
                    Call(behaviour, "Update");
                }
                foreach (AI.NavMeshAgent agent in scene.ToArray().SelectMany(g => g.components).OfType<AI.NavMeshAgent>().Where(Live).ToArray())
                {
                    agent.Move();
                }
                foreach (Routine routine in routines.ToArray())
                {
                    if (routine.owner.destroyed || routine.frame < frame && Time.now + Slack >= routine.wakeAt)
                    {
                        routines.Remove(routine);
                        if (!routine.owner.destroyed)
                        {
                            Step(routine);
                        }
                    }
                }
                foreach (var destroy in destroys.Where(d => d.at <= Time.now + Slack).ToArray())
                {
                    destroys.Remove(destroy);
                    destroy.obj.Kill();
                }
            }
        }

        static bool Live(Behaviour behaviour) => !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        internal static void Step(Routine routine)
        {
            if (routine.routine.MoveNext())
            {
                routine.wakeAt = Time.now + (routine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
                routine.frame = frame;
                routines.Add(routine);
            }
        }

        internal static void Clear()
        {
            foreach (GameObject gameObject in scene.ToArray())
            {
                gameObject.Kill();
            }
            destroys.Clear();
            routines.Clear();
        }

        // Calls a script's message method, if it has one, as the engine does.
        internal static void Call(object target, string method, object value = null)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
