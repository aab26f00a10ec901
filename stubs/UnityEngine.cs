// A stand-in for the Unity engine, not Unity: only the members that the scripts in src/ call,
// and a frame loop (UnityStandIn.Frame) that calls the scripts in Unity's order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pair = (UnityEngine.BoxCollider2D, UnityEngine.BoxCollider2D);

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum KeyCode { Space }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        public static float time;
    }

    //the host sets these
    public static class Input
    {
        public static float horizontal;
        public static List<KeyCode> keysDown = new List<KeyCode>();

        public static float GetAxisRaw(string axis) => axis == "Horizontal" ? horizontal : 0;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public class Object
    {
        /// <summary>
        /// Removes the object from the scene at once, while Unity defers destruction to the end of
        /// the frame.
        /// </summary>
        public static void Destroy(GameObject obj) => UnityStandIn.scene.Remove(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject()
        {
            UnityStandIn.scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            UnityStandIn.Send(c, "Awake");
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;
        public Quaternion rotation;
    }

    public class RectTransform : Transform { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    //one value per parameter name; an unset one reads as 0 / false
    public class Animator : Component
    {
        /// <summary>
        /// Ints, floats and bools share one float per name here, unlike Unity, where each parameter
        /// has one declared type.
        /// </summary>
        Dictionary<string, float> values = new Dictionary<string, float>();

        public void SetInteger(string name, int value) => values[name] = value;
        public int GetInteger(string name) => (int)GetFloat(name);
        public void SetFloat(string name, float value) => values[name] = value;
        public float GetFloat(string name) => values.GetValueOrDefault(name);
        public void SetBool(string name, bool value) => values[name] = value ? 1 : 0;
        public bool GetBool(string name) => GetFloat(name) != 0;
    }

    //the stand-in's frame loop: one call of Frame is one frame
    public static class UnityStandIn
    {
        public static List<GameObject> scene = new List<GameObject>();
        static HashSet<Pair> touching = new HashSet<Pair>();

        public static void Frame(float dt)
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
            {
                if (!b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            Time.time += dt;
            // FixedUpdate runs exactly once per Frame with the same dt, while Unity runs it on its
            // own fixed timestep, zero or more times per frame.
            Message(Live<Component>(), "FixedUpdate");
            foreach (Rigidbody2D rb in Live<Rigidbody2D>())
            {
                rb.transform.position.x += rb.velocity.x * dt;
                rb.transform.position.y += rb.velocity.y * dt;
            }
            Triggers();
            Message(Live<Component>(), "Update");
            Input.keysDown.Clear();
        }

        static void Triggers()
        {
            List<BoxCollider2D> boxes = Live<BoxCollider2D>();
            HashSet<Pair> now = new HashSet<Pair>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    Vector3 p = a.transform.position, q = b.transform.position;
                    // Every overlapping box pair with a Rigidbody2D on either side gets trigger
                    // messages, with no isTrigger check and no collision response; Unity sends
                    // OnTrigger messages only when one of the colliders is a trigger.
                    bool overlap = Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
                    if (overlap && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Touch(a, b, "OnTriggerEnter2D");
                        }
                        Touch(a, b, "OnTriggerStay2D");
                    }
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in touching)
            {
                if (!now.Contains((a, b)))
                {
                    Touch(a, b, "OnTriggerExit2D");
                }
            }
            touching = now;
        }

        static void Touch(BoxCollider2D a, BoxCollider2D b, string message)
        {
            Message(a.gameObject.components, message, b);
            Message(b.gameObject.components, message, a);
        }

        static void Message(IEnumerable<Component> to, string message, params object[] args)
        {
            foreach (Component c in to.ToList())
            {
                Send(c, message, args);
            }
        }

        //by name, public or not, as Unity sends its messages; none to what Destroy took out
        internal static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m != null && scene.Contains(c.gameObject))
            {
                m.Invoke(c, args);
            }
        }

        static List<T> Live<T>() => scene.SelectMany(go => go.components).OfType<T>().ToList();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
