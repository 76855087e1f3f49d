// A plain stand-in for the Unity engine: values, input, time, physics, camera, text and scenes.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left => new Vector3(-1, 0);
        public static Vector3 up => new Vector3(0, 1);
        public static Vector3 down => new Vector3(0, -1);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    }

    public struct Quaternion
    {
        /// <summary>
        /// Angles are kept as given, so -90 stays -90, while Unity's eulerAngles would report 270.
        /// </summary>
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public enum KeyCode
    {
        Space = 32
    }

    public static class Input
    {
        // Keys and buttons that went down in this frame.
        internal static HashSet<string> down = new HashSet<string>();

        public static void Press(string keyOrButton) => down.Add(keyOrButton);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
    }

    public static class Time
    {
        /// <summary>
        /// The step is fixed here, while Unity measures each frame's actual time.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static int frameCount;
    }

    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => _random.Next(minInclusive, maxExclusive);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values last only for the process here, while Unity keeps them on disk.
        /// </summary>
        private static Dictionary<string, int> _ints = new Dictionary<string, int>();

        public static int GetInt(string key) => _ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => _ints[key] = value;
        public static void DeleteAll() => _ints.Clear();
    }

    public class Rigidbody2D : Component
    {
        public bool simulated = true;
        public Vector3 velocity;

        // Mass 1: the force acts for one step.
        public void AddForce(Vector3 force)
        {
            if (simulated)
            {
                velocity = velocity + force * Time.deltaTime;
            }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class SpriteRenderer : Component
    {
        public Bounds bounds;
    }

    public class Animator : Behaviour
    {
        private Dictionary<int, bool> _bools = new Dictionary<int, bool>();

        public static int StringToHash(string name) => name.GetHashCode();
        public void SetBool(int id, bool value) => _bools[id] = value;
        public bool GetBool(string name) => _bools.GetValueOrDefault(StringToHash(name));
    }

    // Orthographic: the view is orthographicSize high on each side of its position.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// A fixed screen size here, where Unity reports the real one.
        /// </summary>
        public int pixelWidth = 1800;
        public int pixelHeight = 1000;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfWidth = orthographicSize * pixelWidth / pixelHeight;
            return new Vector3(transform.position.x + (position.x / pixelWidth * 2 - 1) * halfWidth,
                transform.position.y + (position.y / pixelHeight * 2 - 1) * orthographicSize, position.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static Dictionary<string, System.Action> _scenes = new Dictionary<string, System.Action>();

        // The host hands over how each scene is made.
        public static void Add(string sceneName, System.Action make) => _scenes[sceneName] = make;

        /// <summary>
        /// The scene is built at once here, while Unity finishes loading it in a later frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.all.Clear();
            _scenes[sceneName]();
        }
    }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : System.Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
        }
    }
}
