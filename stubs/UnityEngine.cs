// Stand-in for the Unity engine's UnityEngine module: a plain replacement, not the engine, with only
// the members that the game's scripts call. Engine.cs beside it runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Because the stub keeps no private serialized state, a clone gets only what Copy moves, which
    /// is public instance fields.
    /// </summary>
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = Root(original);
            GameObject copy = source.Copy();
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Root(copy).transform.position = position;
            Root(copy).transform.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Root(target).persistent = true;
        }

        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.After(t, () => Destroy(obj));
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.Remove(obj);
        }

        static GameObject Root(Object target)
        {
            return target as GameObject ?? ((Component)target).gameObject;
        }
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool prefab, persistent, destroyed;
        bool active = true;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (!prefab) Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            // Only activation runs anything, and that is Engine.Awake on the components.
            // Deactivating calls nothing here, whereas Unity calls OnDisable on the object's
            // enabled behaviours.
            active = value;
            if (value) Engine.Awake(components);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.Awake(new List<Component> { component });
            return component;
        }

        /// <summary>
        /// Copies the object into the scene: each component is made anew with the public fields of its
        /// original, and fields that pointed into the original point into the copy.
        /// </summary>
        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.active = active;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            Dictionary<Object, Object> map = new Dictionary<Object, Object> { { this, copy }, { transform, copy.transform } };
            foreach (Component component in components.Skip(1))
            {
                map[component] = (Object)Activator.CreateInstance(component.GetType());
            }
            foreach (Component component in components.Skip(1))
            {
                Component clone = (Component)map[component];
                // Only public instance fields are copied, and a field holding an array, list or
                // other plain object leaves clone and original sharing one instance. Unity's
                // Instantiate also copies private fields marked SerializeField, and it gives
                // serialized arrays and lists their own copies.
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object value = field.GetValue(component);
                    Object target = value as Object;
                    field.SetValue(clone, target != null && map.ContainsKey(target) ? map[target] : value);
                }
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            Engine.Awake(copy.components);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; name = value.name; }
        }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.After(time, () => { if (!gameObject.destroyed) Engine.Call(this, methodName); });
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Quaternion rotation;

        /// <summary>
        /// Kept as pitch and yaw; roll does not change where an object faces.
        /// </summary>
        public Vector3 forward
        {
            get
            {
                float pitch = rotation.x * Mathf.Deg2Rad, yaw = rotation.y * Mathf.Deg2Rad;
                return new Vector3((float)(Math.Cos(pitch) * Math.Sin(yaw)), (float)-Math.Sin(pitch), (float)(Math.Cos(pitch) * Math.Cos(yaw)));
            }
            set
            {
                Vector3 v = value.normalized;
                if (v.magnitude == 0) return;
                rotation = Quaternion.Euler((float)-Math.Asin(v.y) / Mathf.Deg2Rad, (float)Math.Atan2(v.x, v.z) / Mathf.Deg2Rad, 0);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = Quaternion.Euler(rotation.x + eulers.x, rotation.y + eulers.y, rotation.z + eulers.z);
        }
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

        /// <summary>
        /// Any index other than 0 or 1 gives z here, so 3 or -1 read as z; Unity throws for an
        /// index outside 0 to 2. There is also no setter, unlike Unity's indexer.
        /// </summary>
        public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : new Vector3(0, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        /// <summary>
        /// Turns a toward b by the fraction t of the angle between them; the length goes from a's to b's.
        /// </summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = t < 0 ? 0 : t > 1 ? 1 : t;
            Vector3 from = a.normalized, to = b.normalized;
            float length = a.magnitude + (b.magnitude - a.magnitude) * t;
            double angle = Math.Acos(Math.Max(-1, Math.Min(1, from.x * to.x + from.y * to.y + from.z * to.z)));
            if (Math.Sin(angle) < 1e-4) return (from + (to - from) * t).normalized * length;
            Vector3 direction = from * (float)(Math.Sin((1 - t) * angle) / Math.Sin(angle)) + to * (float)(Math.Sin(t * angle) / Math.Sin(angle));
            return direction * length;
        }
    }

    /// <summary>
    /// Holds a rotation as Euler angles in degrees, which is all the scripts give it.
    /// </summary>
    public struct Quaternion
    {
        internal float x, y, z;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { x = x, y = y, z = z };
        }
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

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            // A seed fixes the sequence of System.Random, not Unity's generator, so seeded values
            // here differ from those the engine would give for the same seed.
            random = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return min < max ? random.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            // NextDouble is below 1, so max itself is never returned; Unity's float Range can
            // return max.
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        internal static HashSet<int> buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return buttonsDown.Contains(button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return buttonsUp.Contains(button);
        }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English }

    public static class Application
    {
        /// <summary>
        /// Set by Quit, so that the host stops.
        /// </summary>
        public static bool quitRequested { get; internal set; }

        public static SystemLanguage systemLanguage
        {
            // Every language other than Chinese reads as English, and Chinese is never reported as
            // ChineseSimplified or ChineseTraditional. Unity reports many more languages.
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English; }
        }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue)
        {
            return values.ContainsKey(key) ? (int)values[key] : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.ContainsKey(key) ? (string)values[key] : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// An axis-aligned box of size around the object's position plus center, scaled with the object.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        }

        /// <summary>
        /// The nearest box collider that the ray enters within maxDistance; one the ray starts inside is
        /// not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            direction = direction.normalized;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 scale = box.transform.localScale, middle = box.transform.position + box.center;
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    float half = Math.Abs(box.size[i] * scale[i]) / 2;
                    float low = middle[i] - half - origin[i], high = middle[i] + half - origin[i];
                    if (Math.Abs(direction[i]) < 1e-7f)
                    {
                        if (low > 0 || high < 0) far = -1;
                        continue;
                    }
                    float t1 = low / direction[i], t2 = high / direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near > 0 && near < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = box, distance = near, point = origin + direction * near };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];

        public int positionCount { get { return positions.Length; } }

        public void SetVertexCount(int count)
        {
            Array.Resize(ref positions, count);
        }

        /// <summary>
        /// The colours are ignored, so nothing about them can be read back; Unity sets the line's
        /// start and end colours.
        /// </summary>
        public void SetColors(Color start, Color end)
        {
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, this.positions, Math.Min(positions.Length, this.positions.Length));
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// No clip is played, so isPlaying stays true from the first Play on; in Unity it turns
        /// false when the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so adding a component adds nothing it requires; Unity adds the
        /// required component as well.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }
}
