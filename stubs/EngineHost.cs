// Stand-in for the Unity engine, not the engine: what the host program calls to register and
// load scenes, run frames and move and click the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static List<IEnumerator> coroutines = new List<IEnumerator>();
        static readonly List<IEnumerator> startedCoroutines = new List<IEnumerator>();
        static readonly HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();
        internal static string sceneName, pendingScene;
        internal static bool mouseDown;

        /// <summary>The objects of the loaded scene.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Registers the code that makes a scene's objects under the scene's name.</summary>
        public static void Register(string name, Action build) => scenes[name] = build;

        public static void Load(string name)
        {
            pendingScene = name;
            LoadPendingScene();
        }

        public static void MoveMouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

        /// <summary>Moves the mouse to the pixel and runs one frame with the button down.</summary>
        public static void Click(float x, float y)
        {
            MoveMouse(x, y);
            mouseDown = true;
            Step();
            mouseDown = false;
        }

        /// <summary>Runs one frame of Time.deltaTime.</summary>
        public static void Step()
        {
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => b.enabled))
            {
                behaviour.Send("FixedUpdate");
            }
            SendTriggerMessages();
            if (mouseDown && !Components<Image>().Any(i => i.enabled))
            {
                Components<Button>().Find(b => Inside(b.transform, b.width, b.height, Input.mousePosition))?.onClick?.Invoke();
            }
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => b.enabled))
            {
                behaviour.Send("Update");
            }
            List<IEnumerator> resumed = coroutines;
            coroutines = resumed.Where(c => c.MoveNext()).ToList();
            coroutines.AddRange(startedCoroutines);
            startedCoroutines.Clear();
            if (pendingScene != null)
            {
                LoadPendingScene();
            }
        }

        /// <summary>Runs the coroutine up to its first yield; from the next frame on it resumes once a frame.</summary>
        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                startedCoroutines.Add(routine);
            }
        }

        internal static List<T> Components<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

        internal static bool Inside(Transform box, float width, float height, Vector3 point) =>
            Math.Abs(point.x - box.position.x) < width / 2 && Math.Abs(point.y - box.position.y) < height / 2;

        static void LoadPendingScene()
        {
            sceneName = pendingScene;
            pendingScene = null;
            objects.Clear();
            coroutines.Clear();
            startedCoroutines.Clear();
            overlapping.Clear();
            Console.WriteLine("scene: " + sceneName);
            scenes[sceneName]();
        }

        /// <summary>Tells both objects of each pair with a trigger that starts or stops overlapping.</summary>
        static void SendTriggerMessages()
        {
            List<Collider2D> colliders = Components<Collider2D>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    bool overlaps = (a.isTrigger || b.isTrigger) && a.Overlaps(b);
                    if (overlaps ? overlapping.Add((a, b)) : overlapping.Remove((a, b)))
                    {
                        string message = overlaps ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                        Tell(a.gameObject, message, b);
                        Tell(b.gameObject, message, a);
                    }
                }
            }
        }

        static void Tell(GameObject target, string message, Collider2D other)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>())
            {
                behaviour.Send(message, other);
            }
        }
    }
}
