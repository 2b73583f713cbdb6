// Stand-in for the Unity player loop: scenes by registered builder, the frame (input edges,
// mouse messages, physics step, Update, animations, LateUpdate, OnGUI, destroys, level loads),
// messages looked up by name, and the host's input. The host (example/) drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static IEnumerable<GameObject> roots => objects.Where(g => !g.transform.parent);
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static int? pendingLevel;
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        internal static bool mouseHeld, mouseDown;
        static bool mouseBefore;
        internal static Vector3 mousePosition;
        static GameObject hover;

        /// <summary>The active objects of the scene, in scene order.</summary>
        public static IEnumerable<GameObject> SceneObjects => objects.Where(g => g.Live);

        /// <summary>Script exceptions caught and logged so far.</summary>
        public static int Errors;

        public static void Register(int level, Action build) => builders[level] = build;
        public static void Hold(KeyCode key) => held.Add(key);
        public static void Release(KeyCode key) => held.Remove(key);
        public static void Mouse(Vector3 position, bool button) { mousePosition = position; mouseHeld = button; }

        /// <summary>Takes a built hierarchy out of the scene so it serves as a prefab.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (var g in root.Tree()) { g.inScene = false; objects.Remove(g); }
            return root;
        }

        /// <summary>Loads a level at once, as the player does with the first scene.</summary>
        public static void Load(int level)
        {
            foreach (var g in objects.Where(g => !g.transform.root.gameObject.kept).ToList()) Kill(g);
            hover = null;
            Physics.touching.Clear();
            Application.loadedLevel = level;
            pendingLevel = null;
            builders[level]();
            WakeAll();
        }

        /// <summary>Plays one frame of 0.02 s game time.</summary>
        public static void Step()
        {
            Time.BeginFrame();
            down.Clear();
            down.UnionWith(held.Except(heldBefore));
            heldBefore.Clear();
            heldBefore.UnionWith(held);
            mouseDown = mouseHeld && !mouseBefore;
            mouseBefore = mouseHeld;
            MouseMessages();
            WakeAll();
            RunAll("FixedUpdate");
            Physics.Step(Time.deltaTime);
            WakeAll();
            RunAll("Update");
            foreach (var a in Live<Animation>()) a.Advance(Time.deltaTime);
            RunAll("LateUpdate");
            GUI.labels.Clear();
            RunAll("OnGUI");
            Gizmos.icons.Clear();
            RunAll("OnDrawGizmos");
            foreach (var o in pendingDestroy.ToList())
            {
                if (o is GameObject g) Kill(g);
                else if (o is Component c && !c.destroyed) { c.gameObject.components.Remove(c); c.destroyed = true; }
            }
            pendingDestroy.Clear();
            if (pendingLevel is int level) Load(level);
        }

        internal static List<T> Live<T>() where T : Component
        {
            var live = new List<T>();
            foreach (var g in objects)
                if (g.Live)
                    foreach (var c in g.components)
                        if (c is T t) live.Add(t);
            return live;
        }

        internal static void Enter(GameObject root)
        {
            foreach (var g in root.Tree()) { g.inScene = true; objects.Add(g); }
            foreach (var g in root.Tree()) Wake(g);
        }

        static void WakeAll()
        {
            foreach (var g in objects.ToList()) Wake(g);
            foreach (var b in Live<MonoBehaviour>())
                if (!b.started && b.enabled && b.gameObject.Live) { b.started = true; Call(b, "Start"); }
        }

        static void Wake(GameObject g)
        {
            if (!g.Live || g.components.All(c => !(c is MonoBehaviour b) || b.awoken)) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken && g.Live) { b.awoken = true; Call(b, "Awake"); Call(b, "Main"); }
        }

        static void Kill(GameObject root)
        {
            root.transform.SetParent(null);
            foreach (var g in root.Tree().ToList())
            {
                g.destroyed = true; g.inScene = false; objects.Remove(g);
                foreach (var c in g.components) c.destroyed = true;
            }
        }

        static void RunAll(string message)
        {
            foreach (var b in Live<MonoBehaviour>())
                if (b.enabled && b.gameObject.Live) Call(b, message);
        }

        internal static void SendTo(GameObject g, string message, params object[] args)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (b.enabled && g.Live) Call(b, message, args);
        }

        /// <summary>Calls a script's message by name, whatever its access; a throw is logged and counted.</summary>
        internal static void Call(MonoBehaviour b, string message, params object[] args)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, message), out var method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                methods[(type, message)] = method;
            }
            if (method == null) return;
            try { method.Invoke(b, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e)
            {
                Errors++;
                Exception inner = e.InnerException;
                Console.Error.WriteLine($"{type.Name}.{message}: {inner.GetType().Name}: {inner.Message} {inner.StackTrace?.Split('\n')[0].Trim()}");
            }
        }

        static void MouseMessages()
        {
            GameObject now = Pick(mousePosition);
            if (now != hover)
            {
                if (hover) SendTo(hover, "OnMouseExit");
                hover = now;
                if (hover) SendTo(hover, "OnMouseEnter");
            }
            if (!hover) return;
            SendTo(hover, "OnMouseOver");
            if (mouseDown) SendTo(hover, "OnMouseDown");
        }

        /// <summary>The object under a screen point: a GUITexture on the screen first, else the nearest collider.</summary>
        internal static GameObject Pick(Vector3 screen)
        {
            if (screen.x >= 0 && screen.x < Screen.width && screen.y >= 0 && screen.y < Screen.height)
            {
                var gui = Live<GUITexture>().Where(t => t.enabled && t.GetScreenRect().Contains(screen))
                    .OrderBy(t => t.transform.position.z).LastOrDefault();
                if (gui) return gui.gameObject;
            }
            Camera cam = Camera.main;
            return cam && Physics.Raycast(cam.ScreenPointToRay(screen), out RaycastHit hit, float.PositiveInfinity) ? hit.collider.gameObject : null;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        /// <summary>
        /// deltaTime here is always 0.02 times timeScale, while in Unity it is the measured frame
        /// time. A timeScale of 0 gives a deltaTime of 0 and freezes time.
        /// </summary>
        internal static void BeginFrame() { deltaTime = 0.02f * timeScale; time += deltaTime; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static bool quitting { get; private set; }
        public static void LoadLevel(int index) => Engine.pendingLevel = index;
        public static void Quit() => quitting = true;
        /// <summary>
        /// The script is only written to standard error here, while Unity runs it in the hosting
        /// web page.
        /// </summary>
        public static void ExternalEval(string script) => Console.Error.WriteLine("ExternalEval: " + script);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        /// <summary>
        /// DrawLine draws nothing here, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    /// <summary>
    /// This KeyCode has only these thirteen values, far fewer than Unity's.
    /// </summary>
    public enum KeyCode { None, A, D, L, S, U, W, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        /// <summary>
        /// String names are parsed as enum names here, so Unity's names such as "up" or "left"
        /// throw, while "UpArrow" works.
        /// </summary>
        static KeyCode Code(string name) => (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKey(string name) => GetKey(Code(name));
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Code(name));
        /// <summary>
        /// Only button 0 can ever be held here, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && Engine.mouseHeld;
        public static Vector3 mousePosition => Engine.mousePosition;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 800 by 600 here, while Unity reports the real window size.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }
}
