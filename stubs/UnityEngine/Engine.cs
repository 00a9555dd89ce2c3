// Stand-in for the Unity engine, written for this project: the frame loop that the host drives
// (Engine is the host's side, not Unity API), time, keys, logging, quitting and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /** The scenes of the build settings: a builder by scene name, registered by the host. */
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> pending = new List<MonoBehaviour>();
        internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static Dictionary<GameObject, float> toDestroy = new Dictionary<GameObject, float>();
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        internal static int frame;
        internal static string activeScene = "";
        internal static string sceneToLoad;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            private float resumeAt;
            private int yieldFrame;

            public bool Ready => yieldFrame < frame && Due(resumeAt);

            /** Runs up to the next yield; false once the routine is over. */
            public bool Step()
            {
                if (!body.MoveNext())
                {
                    return false;
                }
                // Any other yielded value, even another IEnumerator, just resumes a frame later;
                // Unity runs a yielded routine to its end first.
                resumeAt = Time.time + (body.Current is WaitForSeconds wait ? wait.seconds : 0);
                yieldFrame = frame;
                return true;
            }
        }

        /** Runs one frame with these keys held. */
        public static void Frame(params KeyCode[] held)
        {
            Input.held = new HashSet<KeyCode>(held);
            if (sceneToLoad != null)
            {
                DestroyNow(objects.Where(o => !Under(o, p => p.kept)).ToList());
                activeScene = sceneToLoad;
                sceneToLoad = null;
                scenes[activeScene]();
            }
            List<MonoBehaviour> ready = pending.Where(s => s.gameObject.activeInHierarchy).ToList();
            pending.RemoveAll(ready.Contains);
            ready.ForEach(s => Send(s, "Awake"));
            ready.ForEach(s => Send(s, "Start"));
            scripts.AddRange(ready);
            Triggers();
            Scripts().ForEach(s => Send(s, "Update"));
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && coroutine.Ready && !coroutine.Step())
                {
                    coroutines.Remove(coroutine);
                }
            }
            DestroyNow(objects.Where(o => Under(o, g => toDestroy.TryGetValue(g, out float at) && Due(at))).ToList());
            toDestroy.Keys.Where(g => g.destroyed).ToList().ForEach(g => toDestroy.Remove(g));
            Input.previous = Input.held;
            frame++;
        }

        /** Destroys everything and clears time, keys and scenes, for a test. */
        public static void Reset()
        {
            objects.ForEach(o => o.isDestroyed = true);
            objects.Clear();
            pending.Clear();
            scripts.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            contacts.Clear();
            scenes.Clear();
            frame = 0;
            activeScene = "";
            sceneToLoad = null;
            Input.held = new HashSet<KeyCode>();
            Input.previous = Input.held;
        }

        /** True once game time has reached this moment, within float error. */
        private static bool Due(float at) => Time.time >= at - 0.001f;

        /** The started scripts of active objects, in creation order. */
        public static List<MonoBehaviour> Scripts() => scripts.Where(s => !s.destroyed && s.gameObject.activeInHierarchy).ToList();

        internal static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy);

        private static bool Under(GameObject gameObject, Func<GameObject, bool> test)
        {
            for (Transform t = gameObject.transform; t != null; t = t.parent)
            {
                if (test(t.gameObject))
                {
                    return true;
                }
            }
            return false;
        }

        /** Calls a message by name on a script, private ones included; an exception is logged, as Unity does. */
        private static void Send(MonoBehaviour script, string message, params object[] args)
        {
            // A Start written as IEnumerator is only called and its routine never runs, unlike
            // Unity, which starts it as a coroutine.
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        private static void Contact((Collider2D, Collider2D) pair, string message)
        {
            pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, message, pair.Item2));
            pair.Item2.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, message, pair.Item1));
        }

        /** Pairs of overlapping colliders, at least one a trigger: enter when a contact starts, exit when it ends. */
        private static void Triggers()
        {
            List<Collider2D> colliders = Active().SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            List<(Collider2D, Collider2D)> ended = contacts.Except(now).ToList();
            List<(Collider2D, Collider2D)> started = now.Except(contacts).ToList();
            contacts = now;
            ended.ForEach(pair => Contact(pair, "OnTriggerExit2D"));
            started.ForEach(pair => Contact(pair, "OnTriggerEnter2D"));
        }

        /** Ends the contacts of these objects, then removes them with their scripts and coroutines. */
        private static void DestroyNow(List<GameObject> doomed)
        {
            List<(Collider2D, Collider2D)> ended = contacts.Where(p => doomed.Contains(p.Item1.gameObject) || doomed.Contains(p.Item2.gameObject)).ToList();
            contacts.ExceptWith(ended);
            ended.ForEach(pair => Contact(pair, "OnTriggerExit2D"));
            foreach (GameObject gameObject in doomed)
            {
                gameObject.isDestroyed = true;
                objects.Remove(gameObject);
            }
            pending.RemoveAll(s => s.destroyed);
            scripts.RemoveAll(s => s.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 0.02 s every frame; in Unity deltaTime follows the real frame time.
        /// </summary>
        public static float deltaTime => 0.02f;

        public static float fixedDeltaTime => 0.02f;

        public static float time => Engine.frame * 0.02f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        None, LeftArrow, UpArrow, RightArrow, DownArrow, E, K, R, Escape
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> previous = held;

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);

        /// <summary>
        /// Any axis name other than Horizontal reads the up and down arrows; Unity throws for an
        /// axis that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal"
            ? Axis(KeyCode.RightArrow, KeyCode.LeftArrow)
            : Axis(KeyCode.UpArrow, KeyCode.DownArrow);

        private static float Axis(KeyCode positive, KeyCode negative) => (held.Contains(positive) ? 1 : 0) - (held.Contains(negative) ? 1 : 0);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("warning: " + message);

        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Only raises quitting and keeps running; in a built player Unity's Quit shuts the
        /// application down.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /** Loads the scene at the start of the next frame, if the build settings hold it. */
        public static void LoadScene(string sceneName)
        {
            if (Engine.scenes.ContainsKey(sceneName))
            {
                Engine.sceneToLoad = sceneName;
            }
            else
            {
                Debug.LogError("Scene '" + sceneName + "' is not in the build settings");
            }
        }

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            // Ignores the scene and only drops the kept mark, so the object goes on the next load;
            // Unity moves it into the given scene.
            go.kept = false;
        }
    }
}
