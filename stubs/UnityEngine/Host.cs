// A stand-in for the Unity engine, which can't be had here: the host's part that Unity does for a scene
// (its frames, time, keys and log), with only the members that the game's scripts and its host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static int frame;

        // The key is down in the next frame only.
        public static void Press(KeyCode key) => pressed.Add(key);

        // One frame: each component's Start once before its first Update, then Update; Destroy takes effect at its end.
        public static void Frame()
        {
            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours)
                Call(behaviour, "Update");
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            pressed.Clear();
            frame++;
        }

        // An empty scene at time 0.
        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            pressed.Clear();
            frame = 0;
        }

        internal static void Call(Component component, string methodName, params object[] args) =>
            component.GetType()
                .GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.01 s here, so time is frames × 0.01; in Unity it is the measured length of
        /// the last frame.
        /// </summary>
        public static float deltaTime => 0.01f;
        public static float time => Host.frame * deltaTime;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.pressed.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Only five keys here, unlike Unity's KeyCode, which has every key.
    /// </summary>
    public enum KeyCode { D, F, J, K, L }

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
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }
}
