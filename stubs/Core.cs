// Stand-in for the Unity engine, not the engine: the objects, components and values that the
// game's scripts call, plus what EngineHost needs to run them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Makes the object in the scene being loaded or run.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => EngineHost.objects.Find(o => o.name == name);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(routine);

        /// <summary>Calls the script's message method of that name, private or not, if it has one.</summary>
        internal void Send(string message, params object[] arguments) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
                from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>A whole number from min up to, but not including, max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Time
    {
        /// <summary>Every frame is one fixed step.</summary>
        public static float deltaTime => 0.02f;
    }

    public static class Input
    {
        /// <summary>In screen pixels, set by the host.</summary>
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && EngineHost.mouseDown;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    /// <summary>An orthographic camera of size 5 on a 1920 x 1080 screen.</summary>
    public class Camera : Behaviour
    {
        public const float PixelsPerUnit = 108;

        public static Camera main => EngineHost.objects.Find(o => o.tag == "MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 pixel) => new Ray
        {
            origin = new Vector3(transform.position.x + (pixel.x - 960) / PixelsPerUnit,
                transform.position.y + (pixel.y - 540) / PixelsPerUnit, transform.position.z),
            direction = new Vector3(0, 0, 1),
        };
    }

    /// <summary>A sound's name only: there is no sound file.</summary>
    public class AudioClip
    {
        public string name;

        public AudioClip(string name) => this.name = name;
    }

    /// <summary>The speaker's stand-in: it prints the clip's name.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }
}
