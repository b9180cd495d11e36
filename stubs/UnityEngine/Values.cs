// Stand-in for the Unity engine (not the engine): plain value types, and the host's static state
// (screen, mouse, application) that the example or the tests set between frames.
namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 one { get { return new Vector2(1, 1); } }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        // The left button: pressed this frame, held, released this frame.
        public static bool leftButtonDown, leftButtonHeld, leftButtonUp;
        public static bool GetMouseButtonDown(int button) { return button == 0 && leftButtonDown; }
        public static bool GetMouseButton(int button) { return button == 0 && leftButtonHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && leftButtonUp; }
    }

    public static class Application
    {
        public static bool isEditor = false;
        public static bool isPlaying = true;
    }
}
