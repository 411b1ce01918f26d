// Stand-in for Unity's value types and enums, the members the app calls only.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
        public bool Overlaps(Rect r) => r.x < x + width && x < r.x + r.width && r.y < y + height && y < r.y + r.height;
        public override string ToString() => $"{x:0},{y:0},{width:0},{height:0}";
    }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public float deltaTime;
        public TouchPhase phase;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum TextureFormat { RGB24 }
    public enum ScaleMode { StretchToFill }
    public enum TextAnchor { UpperLeft, MiddleLeft }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum TouchScreenKeyboardType { Default }
}
