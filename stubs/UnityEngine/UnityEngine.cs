// Stand-in for the Unity engine: a plain replacement, not Unity. It holds only the objects,
// components and values that the game's scripts call; Engine.cs runs them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only GameObjects can be destroyed here, since a component makes the cast throw; Unity
        /// removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy((GameObject)obj, t);

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = (GameObject)(Object)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (var component in source.components)
            {
                var clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform = copy.GetComponent<Transform>();
            if (parent != null)
            {
                copy.transform.parent = parent;
                copy.transform.position = parent.position;
            }
            return (T)(Object)copy;
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public IEnumerable<Component> Components => components;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();

        public override string ToString() => GetType().Name;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopAllCoroutines() => Engine.StopCoroutines(this);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Parent is a plain field here: moving a parent does not move its children, unlike Unity's
        /// transform hierarchy.
        /// </summary>
        public Transform parent;
        public Vector3 forward = new Vector3(0, 0, 1);
        public Vector3 up = Vector3.up;
        public Vector3 right => Vector3.Cross(up, forward);

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);

        // Vira o eixo forward para o ponto, com o eixo up o mais perto possível de worldUp
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            forward = (worldPosition - position).normalized;
            up = Vector3.Cross(forward, Vector3.Cross(worldUp, forward).normalized);
        }

        public void Translate(float x, float y, float z) => position = position + right * x + up * y + forward * z;

        public override string ToString() => "at " + position + " scale " + localScale;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        /// <summary>
        /// A zero vector gives NaN components here, unlike Unity, which returns a zero vector.
        /// </summary>
        public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));

        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
        public static Vector3 operator *(Vector3 v, float k) => new Vector3(v.x * k, v.y * k, v.z * k);

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);

        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Camera : Component
    {
        public float orthographicSize;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public override string ToString() => "size " + orthographicSize;
    }

    public class Animator : Component
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var value) ? (int)value : 0;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && (bool)value;

        internal override Component Copy() => new Animator();

        public override string ToString() => string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value));
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>What was played since the host last cleared it.</summary>
        public List<AudioClip> played = new List<AudioClip>();

        public void Play() => PlayOneShot(clip);

        /// <summary>
        /// Playing only records the clip in played and ignores null; unlike Unity's audio, nothing
        /// is heard and no clip is ever still playing.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null)
            {
                played.Add(clip);
            }
        }

        internal override Component Copy() => new AudioSource { clip = clip };

        public override string ToString() => "sounds: " + string.Join(", ", played);
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);

        public override string ToString() => $"\"{text}\" {color}";
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    public class Collider2D : Component
    {
        public bool enabled = true;

        public override string ToString() => enabled ? "collider" : "collider off";
    }

    public class ParticleSystem : Component
    {
        bool emitting = true;

        public EmissionModule emission => new EmissionModule { system = this };

        public struct EmissionModule
        {
            internal ParticleSystem system;

            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }

        public override string ToString() => emitting ? "emission on" : "emission off";
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool mouseDown;

        /// <summary>
        /// Only the left button can report a press, and only during the press frame that
        /// Engine.Click runs.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 1920 by 1080 here, unlike Unity, which reports the real window
        /// size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }
}
