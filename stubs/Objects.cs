// Stand-in for Unity's UnityEngine object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): scene membership, cloning, destroying, finding and components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }

        static bool Dead(Object o) => o is null || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        /// <summary>
        /// Returns only the name, whereas Unity's Object.ToString appends the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map, null);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    ((Component)pair.Value).CopyFrom(from, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Enter(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, Transform parent)
        {
            var go = new GameObject(source.name, false) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.worldPosition = source.transform.position;
            go.transform.rotation = source.transform.rotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.SetParent(parent);
            foreach (var c in source.components.Skip(1))
                map[c] = go.AddComponent(c.GetType());
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, map, go.transform);
            return go;
        }

        public static void Destroy(Object o)
        {
            if (o) Engine.pendingDestroy.Add(o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            // This climbs to the hierarchy's root and marks it, whereas Unity applies
            // DontDestroyOnLoad only to root objects and warns when given a child.
            go.transform.root.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, kept;
        public string tag = "Untagged";
        public bool activeSelf = true;

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool enterScene)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (enterScene) { inScene = true; Engine.objects.Add(this); }
        }

        public bool active { get => activeSelf && !destroyed; set => activeSelf = value; }
        internal bool Live => inScene && active;
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable runs here, whereas Unity calls Awake (and OnEnable on an active
            // object) inside AddComponent.
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Animation animation => GetComponent<Animation>();
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public AudioSource audio => GetComponent<AudioSource>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        public void SendMessage(string methodName)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                Transform t = Transform.FindPath(Engine.roots.Select(g => g.transform), name.TrimStart('/'));
                return t && t.gameObject.Live ? t.gameObject : null;
            }
            return Engine.objects.FirstOrDefault(g => g.Live && g.name == name);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.Live && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Animation animation => gameObject.animation;
        public GUIText guiText => gameObject.guiText;
        public GUITexture guiTexture => gameObject.guiTexture;
        public AudioSource audio => gameObject.audio;
        public ParticleEmitter particleEmitter => gameObject.particleEmitter;
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        // Copies the fields an Inspector would hold, pointing references inside the copied
        // hierarchy at their copies and giving each clone its own arrays.
        internal virtual void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            // Every instance field declared below Component is copied, private and non-serialized
            // ones included (Behaviour.enabled and MonoBehaviour's awoken and started among them);
            // Unity's Instantiate copies only serialized fields.
            for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(this, Remap(f.GetValue(source), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (value is System.Array a)
            {
                var c = (System.Array)a.Clone();
                for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
                return c;
            }
            return value;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public static void print(object message) => Debug.Log(message);
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Vector3 worldPosition;
        Quaternion worldRotation = Quaternion.identity;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => worldPosition;
            set { Vector3 d = value - worldPosition; foreach (var t in gameObject.Tree()) t.transform.worldPosition += d; }
        }
        /// <summary>
        /// Only this transform turns; its children keep their world rotation and position, whereas
        /// in Unity they rotate with their parent.
        /// </summary>
        public Quaternion rotation { get => worldRotation; set => worldRotation = value.Normalized(); }
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public Transform root => parentTransform ? parentTransform.root : this;
        public Transform parent { get => parentTransform; set => SetParent(value); }

        internal void SetParent(Transform p)
        {
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
        }

        public Transform Find(string path) =>
            path.StartsWith("/") ? FindPath(Engine.roots.Select(g => g.transform), path.Substring(1)) : FindPath(children, path);

        internal static Transform FindPath(IEnumerable<Transform> from, string path)
        {
            Transform found = null;
            foreach (var part in path.Split('/'))
            {
                found = from.FirstOrDefault(t => t.name == part);
                if (!found) return null;
                from = found.children;
            }
            return found;
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
        public void Rotate(Vector3 eulers, Space relativeTo) =>
            rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * rotation;
        public void LookAt(Transform target) { if (target) LookAt(target.position); }
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
    }
}
