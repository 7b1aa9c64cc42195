// A plain stand-in for the Unity engine, which can't run here: only the types and members that
// src/ calls, plus the host's side (Host, AddComponent, SendMessage, Input's setters). It runs
// frames, moves objects and casts rays at flat ground; it has no window, rendering or sound.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: the loaded scene's objects and the frame loop.
    /// </summary>
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        public static bool quitRequested;
        public static string loadedScene;

        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            Input.Clear();
            quitRequested = false;
            loadedScene = null;
        }

        /// <summary>
        /// One frame: Start once on each script before its first Update, then Update on all, then
        /// LateUpdate on all, for active objects only; destroyed objects go at the end.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var all = objects.SelectMany(o => o.components).ToList();
            // Unlike Unity, this stub never calls Awake or OnEnable. Only Start, Update and
            // LateUpdate run.
            foreach (var c in all.Where(c => c.gameObject.activeInHierarchy && !c.started))
            {
                c.started = true;
                Call(c, "Start");
            }
            foreach (var c in all.Where(c => c.gameObject.activeInHierarchy && c.started)) Call(c, "Update");
            foreach (var c in all.Where(c => c.gameObject.activeInHierarchy && c.started)) Call(c, "LateUpdate");
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            Input.EndFrame();
        }

        internal static void Call(Component c, string method, object value = null)
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// The object goes at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// A new object joins the loaded scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        public bool activeInHierarchy =>
            activeSelf && Host.objects.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // This stub only sets the flag. Unity also calls OnEnable or OnDisable on the object's
            // scripts.
            activeSelf = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Adds what the type's [RequireComponent] asks for first.
        /// </summary>
        public Component AddComponent(System.Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            }
            var component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A tag that is not defined simply matches nothing in this stub, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>
        /// Calls the method on each script of this object, with value if it takes a parameter.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped silently here, unlike Unity, whose default
            // SendMessage reports an error when there is no receiver.
            foreach (var c in components.ToList()) Host.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        /// <summary>
        /// A world position that children do not follow, unlike Unity, where moving a parent moves
        /// its children.
        /// </summary>
        public Vector3 position;
        public Transform parent;
        public Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Vector3 worldPosition)
        {
            forward = (worldPosition - position).normalized;
        }

        /// <summary>
        /// Turns position and facing by angle degrees about axis through point.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var k = axis.normalized;
            float radians = angle * System.MathF.PI / 180;
            position = point + Rotate(position - point, k, radians);
            forward = Rotate(forward, k, radians);
        }

        static Vector3 Rotate(Vector3 v, Vector3 k, float radians)
        {
            float cos = System.MathF.Cos(radians);
            return v * cos + Vector3.Cross(k, v) * System.MathF.Sin(radians) + k * (Vector3.Dot(k, v) * (1 - cos));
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

        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => System.MathF.Sqrt(Dot(this, this));
        /// <summary>
        /// A zero vector gives NaN components here, unlike Unity, which returns the zero vector.
        /// </summary>
        public Vector3 normalized => this * (1 / magnitude);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Axis values hold until changed; presses last one frame.
    /// </summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> pressed = new HashSet<string>();
        public static Vector3 mousePosition;

        /// <summary>
        /// An axis that was never set reads as 0, and a set value takes effect at once. Unity
        /// throws for an axis that is not set up, and smooths keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        public static bool GetMouseButtonDown(int button) => pressed.Contains("mouse " + button);
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void PressMouseButton(int button) => pressed.Add("mouse " + button);
        public static void PressButton(string buttonName) => pressed.Add(buttonName);

        internal static void EndFrame() => pressed.Clear();

        internal static void Clear()
        {
            axes.Clear();
            pressed.Clear();
            mousePosition = default;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    /// <summary>
    /// There is no sound device: Play only records that it played.
    /// </summary>
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Stays true once Play is called. In Unity it turns false when the clip ends.
        /// </summary>
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collider : Component { }

    public class Collider2D : Behaviour { }

    public class TextMesh : Component
    {
        public string text;
    }

    /// <summary>
    /// A plain pinhole camera looking along its transform's facing.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>
        /// A fixed screen size, unlike Unity, where these follow the real screen.
        /// </summary>
        public int pixelWidth = 800, pixelHeight = 600;

        public static Camera main =>
            Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 pos)
        {
            var forward = transform.forward;
            var right = Vector3.Cross(Vector3.up, forward).normalized;
            var up = Vector3.Cross(forward, right);
            float scale = System.MathF.Tan(fieldOfView * System.MathF.PI / 360) / (pixelHeight / 2f);
            var direction = forward + right * ((pos.x - pixelWidth / 2f) * scale) + up * ((pos.y - pixelHeight / 2f) * scale);
            return new Ray(transform.position, direction);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    /// <summary>
    /// Each active Collider stands for the flat ground through its object.
    /// </summary>
    public static class Physics
    {
        /// <summary>
        /// This stub tests every layer, unlike Unity, whose default mask leaves out the Ignore
        /// Raycast layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, -1);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (var o in Host.objects.Where(o => o.activeInHierarchy && o.GetComponent<Collider>() != null && (layerMask & (1 << o.layer)) != 0))
            {
                float distance = (o.transform.position.y - ray.origin.y) / ray.direction.y;
                if (distance >= 0 && distance <= maxDistance && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.point = ray.origin + ray.direction * distance;
                }
            }
            return nearest <= maxDistance;
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : System.Attribute
    {
        public readonly System.Type type;

        public RequireComponent(System.Type type)
        {
            this.type = type;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Tells the host to stop.
        /// </summary>
        public static void Quit()
        {
            Host.quitRequested = true;
        }
    }
}
