// Stand-in for Unity's renderers, GUI elements, camera, audio, particles, halos, gizmos and
// Inspector attributes: plain records, nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material
    {
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Color color { get => values.TryGetValue("_Color", out var c) ? (Color)c : Color.white; set => values["_Color"] = value; }
        public void SetColor(string name, Color value) => values[name] = value;
        public void SetTexture(string name, Texture value) => values[name] = value;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            var from = (Renderer)source;
            enabled = from.enabled;
            foreach (var pair in from.material.values) material.values[pair.Key] = pair.Value;
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        public Vector2 pixelOffset;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
    }

    public class GUIStyle { }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public static class GUI
    {
        /// <summary>What OnGUI drew in the last frame.</summary>
        public static readonly List<string> labels = new List<string>();
        /// <summary>
        /// Unlike Unity's GUI.Label, nothing is drawn and the style is ignored; the text is only
        /// added to labels.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => labels.Add("[" + image?.name + "]");
    }

    public static class Gizmos
    {
        public static readonly List<string> icons = new List<string>();
        public static void DrawIcon(Vector3 center, string name) => icons.Add(name + " at " + center);
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        float Focal => 1 / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        static float Aspect => (float)Screen.width / Screen.height;

        public static Camera main
        {
            get
            {
                foreach (var g in Engine.objects)
                    if (g.Live && g.tag == "MainCamera")
                        foreach (var c in g.components)
                            if (c is Camera camera && camera.enabled) return camera;
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            float z = Vector3.Dot(d, transform.forward);
            float nx = Vector3.Dot(d, transform.right) * Focal / Aspect / z, ny = Vector3.Dot(d, transform.up) * Focal / z;
            return new Vector3((nx + 1) / 2 * Screen.width, (ny + 1) / 2 * Screen.height, z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = position.x / Screen.width * 2 - 1, ny = position.y / Screen.height * 2 - 1;
            return new Ray(transform.position, transform.forward + transform.right * (nx * Aspect / Focal) + transform.up * (ny / Focal));
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float started;
        public bool isPlaying { get; private set; }
        public float time => isPlaying ? Time.time - started : 0;
        /// <summary>
        /// Only marks the source as playing from the current Time.time, and nothing here ever
        /// clears isPlaying; in Unity, isPlaying turns false once the clip finishes.
        /// </summary>
        public void Play() { isPlaying = true; started = Time.time; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class Halo : Behaviour { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name is dropped here; Unity uses it to place the component at that path in the
        /// Add Component menu.
        /// </summary>
        public AddComponentMenu(string menuName) { }
    }
}
