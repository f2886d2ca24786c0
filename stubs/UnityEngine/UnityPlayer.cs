// Stand-in for the Unity player: the 30-frames-a-second loop, the lifecycle callbacks, coroutines,
// invokes, box-collider contacts, scene loading, and the engine's static services (Time,
// Application, Input, Debug). UnityPlayer itself is the host side the start program drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class UnityPlayer
    {
        public const int FramesPerSecond = 30;

        internal class Invoke { public MonoBehaviour owner; public string method; public double next; public float rate; public bool cancelled; }
        class Routine { public MonoBehaviour owner; public IEnumerator steps; public double resumeAt; public int resumeFrame; }
        class Scene { public int index; public string name; public Action build; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Scene> scenes = new List<Scene>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly HashSet<string> logged = new HashSet<string>();
        static int collapsedLines;
        static Scene pendingLoad;
        internal static bool building;
        internal static double time, levelTime;
        internal static int frame, loadedLevel = -1;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<string> gui = new List<string>();
        internal static string guiPress;

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }
        /// <summary>What the last OnGUI drew: "label: text" and "button: text" lines.</summary>
        public static IReadOnlyList<string> LastGui { get { return gui; } }
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(int index, string name, Action build)
        {
            scenes.Add(new Scene { index = index, name = name, build = build });
        }

        internal static bool Request(int index, string name)
        {
            Scene s = scenes.FirstOrDefault(x => name == null ? x.index == index : x.name == name);
            if (s == null) Debug.LogError("Scene '" + (name ?? index.ToString()) + "' is not in the build");
            else pendingLoad = s;
            return s != null;
        }

        /// <summary>Loads a scene by build index or name at once, as the player does at start.</summary>
        public static bool LoadLevel(string nameOrIndex)
        {
            bool ok = int.TryParse(nameOrIndex, out int index) ? Request(index, null) : Request(0, nameOrIndex);
            if (ok) Load();
            return ok;
        }

        static void Load()
        {
            Scene s = pendingLoad;
            pendingLoad = null;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(g);
            contacts.Clear();
            loadedLevel = s.index;
            levelTime = 0;
            int first = objects.Count;
            building = true;
            try { s.build(); }
            finally { building = false; }
            foreach (GameObject g in objects.Skip(first).ToList())
                if (g.activeInHierarchy) WakeObject(g);
        }

        /// <summary>Presses the key for the next frame.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }

        /// <summary>Presses the OnGUI button of that text on the next frame.</summary>
        public static void PressGuiButton(string text) { guiPress = text; }

        /// <summary>Runs an action as Unity runs a handler: an exception is printed and play goes on.</summary>
        public static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Error(e); }
        }

        public static void Wait(float seconds)
        {
            for (int n = (int)Math.Round(seconds * FramesPerSecond); n > 0 && !QuitRequested; n--) Frame();
        }

        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            levelTime += Time.deltaTime;
            RunStarts();
            // Each frame calls only Update on the behaviours; FixedUpdate and LateUpdate are never
            // called here, unlike Unity, which runs them every physics step and every frame.
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Live(b)) Call(b, "Update");
            foreach (Invoke i in invokes.ToList())
            {
                if (i.owner.destroyed) i.cancelled = true;
                if (i.cancelled || i.next > time + 1e-6) continue;
                i.next += i.rate;
                Call(i.owner, i.method);
            }
            invokes.RemoveAll(i => i.cancelled);
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && frame >= r.resumeFrame && time + 1e-6 >= r.resumeAt) Step(r);
            Contacts();
            gui.Clear();
            // OnGUI is called once a frame here, unlike Unity, which calls it at least twice a
            // frame (for layout and for repaint) and again for each input event.
            foreach (MonoBehaviour b in Behaviours())
                if (Live(b)) Call(b, "OnGUI");
            guiPress = null;
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            keys.Clear();
            if (pendingLoad != null) Load();
        }

        /// <summary>Runs the Start of each live behaviour that hasn't started, as a frame does first.</summary>
        public static void RunStarts()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Live(b) && !pendingDestroy.Contains(b.gameObject)) { b.started = true; Call(b, "Start"); }
        }

        /// <summary>Destroys every object, kept ones too, and resets time: a fresh player.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear();
            pendingDestroy.Clear();
            invokes.Clear();
            routines.Clear();
            contacts.Clear();
            pendingLoad = null;
            time = levelTime = 0;
            Time.timeScale = 1;
            loadedLevel = -1;
            QuitRequested = false;
            AudioListener.pause = false;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.destroyed) Call(b, "OnEnable");
        }

        static void WakeObject(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Wake(b);
        }

        internal static void Activate(GameObject root)
        {
            foreach (GameObject g in root.Subtree().ToList())
                if (g.activeInHierarchy) WakeObject(g);
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Disable(b);
        }

        // Coroutines stop with their object; OnDisable runs for an enabled behaviour.
        static void Disable(MonoBehaviour b)
        {
            if (b.awoken && b.enabled) Call(b, "OnDisable");
            routines.RemoveAll(r => ReferenceEquals(r.owner, b));
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c)
            {
                if (c is MonoBehaviour b && c.gameObject.activeInHierarchy) Disable(b);
                // No OnDestroy is called when a behaviour or its object is destroyed here, unlike
                // Unity, which calls OnDestroy on each behaviour that had awoken.
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)o;
            foreach (GameObject g in go.Subtree().ToList())
            {
                if (g.activeInHierarchy) Deactivate(g);
                foreach (Component part in g.components) part.destroyed = true;
                g.destroyed = true;
                objects.Remove(g);
            }
            go.transform.parent = null;
        }

        internal static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.LiveComponents.Where(c => !(c is Transform)))
            {
                Component part = (Component)c.ShallowCopy();
                part.owner = copy;
                if (part is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(part);
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name);
                methods[(type, name)] = m;
            }
            return m;
        }

        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Error(e.InnerException); }
            catch (Exception e) { Error(e); }
        }

        internal static void Message(GameObject g, string name, object arg)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, name, arg);
        }

        static void Error(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Step(new Routine { owner = owner, steps = steps });
            return new Coroutine();
        }

        // Runs to the next yield: null waits a frame, WaitForSeconds counts scaled time.
        static void Step(Routine r)
        {
            routines.Remove(r);
            bool more;
            try { more = r.steps.MoveNext(); }
            catch (Exception e) { Error(e); more = false; }
            if (!more || r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) return;
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.resumeAt = wait == null ? 0 : time + wait.seconds;
            r.resumeFrame = frame + 1;
            routines.Add(r);
        }

        static IEnumerable<BoxCollider> Colliders()
        {
            // Only box colliders take part in raycasts and contacts here; Unity's other collider
            // shapes are never tested.
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.LiveComponents.OfType<BoxCollider>()).Where(c => c.enabled);
        }

        internal static RaycastHit? Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            RaycastHit? best = null;
            foreach (BoxCollider c in Colliders())
            {
                float? d = c.Entry(origin, direction.normalized);
                if (d.HasValue && d.Value <= maxDistance && (best == null || d.Value < best.Value.distance))
                    best = new RaycastHit { collider = c, distance = d.Value, point = origin + direction.normalized * d.Value };
            }
            return best;
        }

        // Boxes that start to overlap send OnTriggerEnter when either is a trigger, else
        // OnCollisionEnter when either object has a Rigidbody; Exit when they part.
        static void Contacts()
        {
            List<BoxCollider> all = Colliders().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j])) now.Add((all[i], all[j]));
            foreach (var pair in now.Where(p => !contacts.Contains(p))) Contact(pair.Item1, pair.Item2, "Enter");
            foreach (var pair in contacts.Where(p => !now.Contains(p) && all.Contains(p.Item1) && all.Contains(p.Item2)).ToList())
                Contact(pair.Item1, pair.Item2, "Exit");
            contacts = now;
        }

        static void Contact(Collider a, Collider b, string phase)
        {
            // Trigger messages are sent here even when neither object has a Rigidbody, unlike
            // Unity, which sends trigger events only when at least one of the two has one.
            if (a.isTrigger || b.isTrigger)
            {
                Message(a.gameObject, "OnTrigger" + phase, b);
                Message(b.gameObject, "OnTrigger" + phase, a);
            }
            else if (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null)
            {
                Message(a.gameObject, "OnCollision" + phase, new Collision(b));
                Message(b.gameObject, "OnCollision" + phase, new Collision(a));
            }
        }

        // Debug lines go to the console; a line already printed since the last FlushLog is
        // counted instead, as the Unity console's Collapse does.
        internal static void Print(string line)
        {
            // A line already printed is not written again until FlushLog, unlike Unity, which
            // writes every logged call to the log.
            if (logged.Add(line)) Console.WriteLine(line);
            else collapsedLines++;
        }

        public static void FlushLog()
        {
            if (collapsedLines > 0) Console.WriteLine("(" + collapsedLines + " repeated log lines collapsed)");
            collapsedLines = 0;
            logged.Clear();
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Each frame advances by a fixed 1/30 second times timeScale, unlike Unity, whose
        /// deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return timeScale / UnityPlayer.FramesPerSecond; } }
        public static float timeSinceLevelLoad { get { return (float)UnityPlayer.levelTime; } }
    }

    public enum RuntimePlatform { Android }

    public enum KeyCode { None, Escape }

    public static class Application
    {
        public static string productName = "";
        /// <summary>
        /// Always Android, whatever the host runs on, unlike Unity, which reports the platform the
        /// player is running on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int loadedLevel { get { return UnityPlayer.loadedLevel; } }
        public static void LoadLevel(int index) { UnityPlayer.Request(index, null); }
        public static void LoadLevel(string name) { UnityPlayer.Request(0, name); }
        /// <summary>
        /// Only prints the URL, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) { UnityPlayer.Print("OpenURL: " + url); }
        /// <summary>
        /// Only sets QuitRequested, which stops Wait, and frames still run if the host calls Frame,
        /// unlike Unity, where Quit ends the player outside the editor.
        /// </summary>
        public static void Quit() { UnityPlayer.Print("Quit"); UnityPlayer.QuitRequested = true; }
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return UnityPlayer.keys.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { UnityPlayer.Print(message + ""); }
        public static void LogError(object message) { UnityPlayer.Print("ERROR: " + message); }
        /// <summary>
        /// Empty: nothing is drawn, unlike Unity, which draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
