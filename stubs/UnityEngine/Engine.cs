// Stand-in for the Unity engine: the player loop, the scenes and the input, in simulated time.
// A host (example/, the tests) registers the scenes, loads one and feeds the player's input here.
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
        /// Every frame here lasts a fixed 0.02 s and runs FixedUpdate once and Update once. Unity
        /// differs: its frames vary in length and FixedUpdate may run zero or several times in one
        /// frame.
        /// </summary>
        const float frameTime = 0.02f;
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static Scene activeScene;
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly List<(GameObject gameObject, int frame)> destroyed = new List<(GameObject, int)>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;
        internal static int? sceneToLoad;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
        }

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void RegisterScene(int index, string name, Action build) => scenes[index] = (name, build);

        /// <summary>A template outside the scene, as a prefab: Find does not see it and it runs nothing.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        static int Frames(float seconds) => (int)Math.Ceiling(seconds / frameTime - 0.001);

        internal static void Destroy(GameObject gameObject, float delay) => destroyed.Add((gameObject, frame + Frames(delay)));

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame + Math.Max(1, routine.body.Current is WaitForSeconds wait ? Frames(wait.seconds) : 1);
        }

        /// <summary>One frame: Start on new behaviours, FixedUpdate, Update, the coroutines due, then removals and a scene load.</summary>
        public static void Frame()
        {
            frame++;
            // Only Start, FixedUpdate and Update are ever called in this stub; unlike Unity,
            // Awake, OnEnable and other messages never run.
            Each("Start", true);
            Each("FixedUpdate", false);
            Each("Update", false);
            foreach (var routine in routines.Where(r => r.frame <= frame).ToList())
            {
                Resume(routine);
            }
            foreach (var entry in destroyed.Where(d => d.frame <= frame).ToList())
            {
                destroyed.Remove(entry);
                Remove(entry.gameObject);
            }
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                objects.Clear();
                destroyed.Clear();
                routines.Clear();
                activeScene = new Scene { name = scenes[index].name };
                scenes[index].build();
            }
        }

        public static void Run(float seconds)
        {
            for (int i = Frames(seconds); i > 0; i--)
            {
                Frame();
            }
        }

        // Start só nos comportamentos novos; FixedUpdate e Update só nos que já começaram
        static void Each(string method, bool starting)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                foreach (var behaviour in objects[i].components.OfType<MonoBehaviour>().ToList())
                {
                    if (behaviour.started != starting)
                    {
                        behaviour.started = true;
                        behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                            ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    }
                }
            }
        }

        static void Remove(GameObject gameObject)
        {
            objects.Remove(gameObject);
            routines.RemoveAll(r => r.owner.gameObject == gameObject);
        }

        public static void Enter(GameObject target) => Send<IPointerEnterHandler>(target, h => h.OnPointerEnter(new PointerEventData()));

        public static void Exit(GameObject target) => Send<IPointerExitHandler>(target, h => h.OnPointerExit(new PointerEventData()));

        /// <summary>A press frame, then the release frame, which delivers the click.</summary>
        public static void Click(GameObject target)
        {
            Input.mouseDown = true;
            Frame();
            Input.mouseDown = false;
            Send<IPointerClickHandler>(target, h => h.OnPointerClick(new PointerEventData()));
            Frame();
        }

        /// <summary>
        /// Events go only to handlers on the target itself, with no raycast and no bubbling to
        /// parents, unlike Unity's event system.
        /// </summary>
        static void Send<T>(GameObject target, Action<T> handle)
        {
            var collider = target.GetComponent<Collider2D>();
            if (collider == null || collider.enabled)
            {
                foreach (var handler in target.components.OfType<T>().ToList())
                {
                    handle(handler);
                }
            }
        }
    }
}
