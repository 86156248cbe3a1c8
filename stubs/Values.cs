// Stand-in for the Unity engine: vectors, rotations, maths, layers, time and input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 down => new Vector3(0, -1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    // Rotations are kept but never applied.
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Time
    {
        internal static int frame;
        /// <summary>
        /// Fixed at 0.02 s, unlike Unity, where deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => frame * deltaTime;
    }

    /// <summary>
    /// Only these five keys exist, far fewer than in Unity's KeyCode.
    /// </summary>
    public enum KeyCode
    {
        A,
        D,
        LeftArrow,
        RightArrow,
        UpArrow
    }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>(); // host: the keys held this frame
        internal static HashSet<KeyCode> last = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);

        // +1 for RightArrow or D, -1 for LeftArrow or A; only the horizontal axis is known.
        public static float GetAxisRaw(string axisName) => (Held(KeyCode.RightArrow, KeyCode.D) ? 1 : 0) - (Held(KeyCode.LeftArrow, KeyCode.A) ? 1 : 0);

        static bool Held(KeyCode a, KeyCode b) => held.Contains(a) || held.Contains(b);
    }
}
