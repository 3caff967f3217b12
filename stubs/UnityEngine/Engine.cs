// Stand-in for the Unity engine: the host's side of it, which the player drives and the game's scripts never call.
// It loads the scenes that the host registers, runs the frames, moves rigid bodies and reports trigger overlaps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs what Unity runs for the game: scene loads, the frame loop, 2D physics and pressed buttons.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<string> pressed = new HashSet<string>();
        static readonly HashSet<string> pressedNext = new HashSet<string>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static string sceneToLoad;
        static bool loading;

        /// <summary>
        /// The name of the scene loaded last.
        /// </summary>
        public static string Scene { get; private set; }

        /// <summary>
        /// Set by Application.Quit: the host's loop ends.
        /// </summary>
        public static bool Quitting { get; internal set; }

        public static void AddScene(string name, Action build)
        {
            builders[name] = build;
        }

        /// <summary>
        /// Starts afresh, as the program does: every object goes, time is 0, and the named scene is loaded.
        /// </summary>
        public static void Start(string sceneName)
        {
            objects.Clear();
            destroys.Clear();
            coroutines.Clear();
            pressed.Clear();
            pressedNext.Clear();
            touching.Clear();
            sceneToLoad = null;
            Quitting = false;
            Time.time = 0;
            Load(sceneName);
        }

        /// <summary>
        /// A template outside the scene, as a prefab is: never found, updated or hit; only its clones are.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// The button name is down in the next frame.
        /// </summary>
        public static void Press(string button)
        {
            pressedNext.Add(button);
        }

        /// <summary>
        /// Runs one frame; events (the pointer's, a UI button's) are given after physics, before Update, as Unity's event system does.
        /// </summary>
        public static void Frame(Action events = null)
        {
            Time.time += Time.deltaTime;
            pressed.UnionWith(pressedNext);
            pressedNext.Clear();
            foreach (var behaviour in Live<MonoBehaviour>().FindAll(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Send("FixedUpdate");
            Physics();
            Run(events);
            Send("Update");
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.resumeAt <= Time.time + 0.0001f)
                {
                    Resume(coroutine);
                }
            }
            pressed.Clear();
            foreach (var destroy in destroys.Where(d => d.due <= Time.time + 0.0001f).ToList())
            {
                destroys.Remove(destroy);
                Remove(destroy.target);
            }
            if (sceneToLoad != null)
            {
                var name = sceneToLoad;
                sceneToLoad = null;
                Load(name);
            }
        }

        internal static bool IsPressed(string button)
        {
            return pressed.Contains(button);
        }

        internal static void LoadScene(string name)
        {
            sceneToLoad = name;
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        /// <summary>
        /// Awake, for a behaviour that comes into the scene; while a scene is built, it waits until every object of it exists.
        /// </summary>
        internal static void Awaken(MonoBehaviour behaviour)
        {
            if (!loading && objects.Contains(behaviour.gameObject))
            {
                Send(behaviour, "Awake");
            }
        }

        internal static void Destroy(Object target, float delay)
        {
            destroys.Add((target, Time.time + delay));
        }

        /// <summary>
        /// The live components of type T on the active objects of the scene.
        /// </summary>
        internal static List<T> Live<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        /// <summary>
        /// Runs a coroutine to its next yield; it waits the seconds of a WaitForSeconds, else one frame.
        /// </summary>
        internal static void Resume(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            Run(() =>
            {
                if (coroutine.routine.MoveNext())
                {
                    coroutine.resumeAt = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime);
                    coroutines.Add(coroutine);
                }
            });
        }

        static void Load(string name)
        {
            foreach (var gameObject in objects.Where(o => !Kept(o)).ToList())
            {
                Remove(gameObject);
            }
            Scene = name;
            var first = objects.Count;
            loading = true;
            builders[name]();
            loading = false;
            foreach (var behaviour in objects.Skip(first).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                Awaken(behaviour);
            }
        }

        static bool Kept(GameObject gameObject)
        {
            return gameObject.kept || (gameObject.transform.parent != null && Kept(gameObject.transform.parent.gameObject));
        }

        static void Remove(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            target.destroyed = true;
            if (target is GameObject gameObject)
            {
                foreach (var child in gameObject.transform.children.ToList())
                {
                    Remove(child.gameObject);
                }
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                objects.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            else
            {
                ((Component)target).gameObject.components.Remove((Component)target);
            }
        }

        /// <summary>
        /// Moves each rigid body by its velocity, then calls OnTriggerEnter2D on both objects of each pair of colliders that begin to overlap.
        /// </summary>
        static void Physics()
        {
            foreach (var body in Live<Rigidbody2D>())
            {
                if (body.velocity.x != 0 || body.velocity.y != 0)
                {
                    body.transform.position += new Vector3(body.velocity.x, body.velocity.y) * Time.deltaTime;
                }
            }
            var colliders = Live<CircleCollider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    var gap = a.transform.position - b.transform.position;
                    if (new Vector2(gap.x, gap.y).magnitude < a.radius + b.radius && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            }
            touching = now;
        }

        static void Send(string message)
        {
            foreach (var behaviour in Live<MonoBehaviour>())
            {
                Send(behaviour, message);
            }
        }

        static void Send(GameObject gameObject, string message, object argument)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, argument);
            }
        }

        /// <summary>
        /// Calls the message by name, private or public, as Unity does; a destroyed behaviour or an inactive object gets none.
        /// </summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                method = messages[key] = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (method != null && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
            {
                Run(() => method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null));
            }
        }

        /// <summary>
        /// An exception in a script is written out and the frame goes on, as in Unity's console.
        /// </summary>
        static void Run(Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception);
            }
        }
    }
}
