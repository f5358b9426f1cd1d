// Stand-in for Unity's small engine types that the scripts call: Vector3, Time, Screen, Random,
// Input, KeyCode, Debug, the component attributes, Rigidbody, Collider, Animator, AudioSource and
// AudioClip. Not Unity: plain replacements written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Plain replacements for the Unity types the scripts call. Unlike Unity, Screen always reports
    /// a fixed 720 by 1280 and Random.Range answers Engine.RandomOverride first whenever it is set.
    /// Rigidbody.AddForce adds force times deltaTime to velocity at once and ignores mass, whereas
    /// Unity divides by mass and applies the force at the next physics step.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();

        /// <summary>Integer range: min included, max excluded.</summary>
        public static int Range(int min, int max)
        {
            if (Engine.RandomOverride != null)
                return Engine.RandomOverride(min, max);
            return max <= min ? min : source.Next(min, max);
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>True during the frame after Engine.PressKey.</summary>
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    /// <summary>Each frame moves its transform by velocity x deltaTime.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(float x, float y, float z) { velocity = velocity + new Vector3(x, y, z) * Time.deltaTime; }
    }

    public class Collider : Component { }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }

        public void Stop() { isPlaying = false; }
    }
}
