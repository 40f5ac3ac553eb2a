// Stand-in for the Unity engine's player loop, scene loading, time and input. Engine is the host's
// side: the build list, running frames, pressing a key, dragging the mouse, reporting a contact.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The fixed frame step in seconds; Time.deltaTime is this times Time.timeScale.
        /// </summary>
        public const float Step = 0.02f;

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public bool done;
            public int frame;
            public double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static (string name, Action build)[] buildList = new (string, Action)[0];
        internal static Scene active;
        internal static AsyncOperation loading;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        internal static double clock;
        internal static int frame, loadedAt, pendingLoad = -1;
        internal static bool building;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Set by Application.Quit; the host ends when it sees it.
        /// </summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// Every live object, active or not, in the order of creation.
        /// </summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// True from a scene switch until the new scene has had its first frame.
        /// </summary>
        public static bool Switched
        {
            get { return loadedAt == frame; }
        }

        public static void SetBuildList(params (string name, Action build)[] scenes)
        {
            buildList = scenes;
        }

        /// <summary>
        /// Destroys every object that is not kept, builds the scene, then wakes its active objects.
        /// </summary>
        public static void Load(int buildIndex)
        {
            foreach (var o in objects.Where(o => !o.kept && o.transform.parentT is null).ToArray())
            {
                Kill(o);
            }
            active = new Scene(buildList[buildIndex].name, buildIndex);
            loadedAt = frame;
            building = true;
            try
            {
                buildList[buildIndex].build();
            }
            finally
            {
                building = false;
            }
            foreach (var o in objects.ToArray())
            {
                Awake(o);
            }
        }

        /// <summary>
        /// One frame: Start for what has not started, Update, then due invokes and coroutines (only
        /// those waiting on seconds are held while time is frozen), loading progress, and at the
        /// end destruction and scene switches.
        /// </summary>
        public static void Frame()
        {
            // Only Start and Update are sent in a frame; FixedUpdate, LateUpdate and the other
            // messages of Unity's player loop never run here, and every frame moves time on by the
            // same Step.
            frame++;
            Time.deltaTime = Step * Time.timeScale;
            clock += Time.deltaTime;
            keys = pressed;
            pressed = new HashSet<KeyCode>();
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.started && Live(b)))
            {
                Call(b, "Update");
            }
            if (Time.deltaTime > 0)
            {
                foreach (var i in invokes.Where(i => clock >= i.due - 1e-6).ToArray())
                {
                    invokes.Remove(i);
                    if (!i.owner.destroyed)
                    {
                        Call(i.owner, i.method);
                    }
                }
            }
            foreach (var r in routines.ToArray())
            {
                // A yielded Coroutine is not waited on: like null or any other value, it lets the
                // routine go on in the next frame, whereas Unity resumes the routine only once the
                // started coroutine has finished.
                if (!r.done && (r.body.Current is WaitForSeconds ? Time.deltaTime > 0 && clock >= r.due - 1e-6
                    : r.body.Current is AsyncOperation op ? op.isDone : frame > r.frame))
                {
                    Advance(r);
                }
            }
            if (loading != null)
            {
                // progress climbs by 0.02 a frame whatever the scene, so it reaches 0.9 after
                // about 45 frames, while Unity's progress follows the real loading.
                loading.progress = Math.Min(0.9f, loading.progress + 0.02f);
                if (loading.progress >= 0.9f && loading.allowSceneActivation)
                {
                    pendingLoad = loading.index;
                }
            }
            foreach (var o in destroyQueue.ToArray())
            {
                if (o is GameObject go)
                {
                    Kill(go);
                }
                else if (o is Component c && !c.destroyed)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            destroyQueue.Clear();
            routines.RemoveAll(r => r.done || r.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            if (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                if (loading != null && loading.index == index)
                {
                    loading.progress = 1;
                    loading.isDone = true;
                    loading = null;
                }
                Load(index);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step); i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Input.GetKeyDown answers true for the key during the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// OnTriggerEnter or OnCollisionEnter on both objects, each with the other.
        /// </summary>
        public static void Contact(GameObject a, GameObject b, bool trigger)
        {
            // Only the Enter messages are sent, once each; Stay and Exit never come. A trigger
            // adds a Collider to the other object when it has none, where Unity needs colliders on
            // both beforehand.
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                foreach (var behaviour in self.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (self.activeInHierarchy)
                    {
                        Call(behaviour, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger
                            ? other.GetComponent<Collider>() ?? other.AddComponent<Collider>()
                            : (object)new Collision(other));
                    }
                }
            }
        }

        /// <summary>
        /// Begins a drag on the target, moves the mouse by dx, dy over four frames with a drag
        /// event after each, then ends the drag.
        /// </summary>
        public static void Drag(GameObject target, float dx, float dy)
        {
            var data = new PointerEventData();
            foreach (var h in target.components.OfType<IBeginDragHandler>().ToArray())
            {
                h.OnBeginDrag(data);
            }
            Frame();
            for (int i = 0; i < 4; i++)
            {
                Input.mousePosition += new Vector3(dx / 4, dy / 4, 0);
                Frame();
                foreach (var h in target.components.OfType<IDragHandler>().ToArray())
                {
                    h.OnDrag(data);
                }
            }
            foreach (var h in target.components.OfType<IEndDragHandler>().ToArray())
            {
                h.OnEndDrag(data);
            }
        }

        /// <summary>
        /// Destroys every object, kept ones too, and starts time and input over.
        /// </summary>
        public static void Reset()
        {
            foreach (var o in objects.Where(o => o.transform.parentT is null).ToArray())
            {
                Kill(o);
            }
            destroyQueue.Clear();
            invokes.Clear();
            routines.Clear();
            pressed.Clear();
            keys.Clear();
            loading = null;
            pendingLoad = -1;
            clock = 0;
            active = default;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Input.mousePosition = Vector3.zero;
            QuitRequested = false;
        }

        internal static bool Live(MonoBehaviour b)
        {
            return b.awoken && !b.destroyed && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Awake, once, for each component of the object and its children that is active.
        /// </summary>
        internal static void Awake(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!b.awoken && !b.destroyed && go.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                Awake(child.gameObject);
            }
        }

        /// <summary>
        /// Destruction sends no message: OnDisable and OnDestroy never run, while Unity sends
        /// OnDestroy to the scripts of a destroyed object that had woken.
        /// </summary>
        static void Kill(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray())
            {
                Kill(child.gameObject);
            }
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            go.transform.parent = null;
        }

        internal static int IndexOf(string sceneName)
        {
            int index = Array.FindIndex(buildList, s => s.name == sceneName);
            if (index < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            }
            return index;
        }

        internal static AsyncOperation LoadAsync(int index)
        {
            return loading = new AsyncOperation { index = index };
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator body, string name)
        {
            var routine = new Routine { owner = owner, body = body, name = name };
            routines.Add(routine);
            Advance(routine);
            return new Coroutine();
        }

        internal static void Stop(Predicate<Routine> which)
        {
            routines.ForEach(r => r.done |= which(r));
        }

        static void Advance(Routine r)
        {
            try
            {
                r.done = !r.body.MoveNext();
            }
            catch (Exception e)
            {
                r.done = true;
                LogException(e);
            }
            r.frame = frame;
            if (r.body.Current is WaitForSeconds wait)
            {
                r.due = clock + wait.seconds;
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name);
                }
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>
        /// Calls a message by name, converting a string argument to the parameter's type. An
        /// exception is logged, as Unity logs it, and play goes on.
        /// </summary>
        internal static bool Call(MonoBehaviour b, string name, object arg = null)
        {
            var method = Method(b.GetType(), name);
            if (method == null)
            {
                return false;
            }
            var parameters = method.GetParameters();
            if (parameters.Length == 1 && arg is string s && parameters[0].ParameterType != typeof(string))
            {
                arg = Convert.ChangeType(s, parameters[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
            }
            try
            {
                method.Invoke(b, parameters.Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n')[0]);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        /// <summary>
        /// Set by the host.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
    }

    /// <summary>
    /// Waits on scaled game time.
    /// </summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// progress rises over frames to 0.9; the scene switches once allowSceneActivation is true.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int index;

        public bool allowSceneActivation = true;

        public float progress { get; internal set; }

        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return Engine.active.buildIndex; }
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return SceneManager.LoadSceneAsync(levelName);
        }

        /// <summary>
        /// Only logs the address; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        /// <summary>
        /// Only sets QuitRequested, so play goes on until the host next checks it, while Unity
        /// closes the player.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.QuitRequested = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }

        public int buildIndex { get; }
    }

    /// <summary>
    /// Loads switch at the end of the frame; an unknown name is logged and nothing loads.
    /// </summary>
    public static class SceneManager
    {
        public static int sceneCountInBuildSettings
        {
            get { return Engine.buildList.Length; }
        }

        public static Scene GetActiveScene()
        {
            return Engine.active;
        }

        public static void LoadScene(string sceneName)
        {
            int index = Engine.IndexOf(sceneName);
            if (index >= 0)
            {
                Engine.pendingLoad = index;
            }
        }

        /// <summary>
        /// No range check: an index outside the build list is accepted and fails only when the
        /// scene switch comes, while Unity logs an error and loads nothing.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return Engine.LoadAsync(sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            int index = Engine.IndexOf(sceneName);
            return index < 0 ? null : Engine.LoadAsync(index);
        }
    }
}
