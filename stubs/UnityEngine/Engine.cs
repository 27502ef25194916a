// Stand-in for the Unity engine, which is not on these machines: 2D physics, input and the
// frame loop that the host (the start) runs, one Step a frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>A box centred on its object.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        /// <summary>True while the two boxes overlap and both objects are active.</summary>
        public bool IsTouching(Collider2D other)
        {
            Vector2 a = transform.position, b = other.transform.position;
            return gameObject.live && other.gameObject.live
                && System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
                && System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public enum KeyCode
    {
        Space
    }

    /// <summary>What the host says is held and pressed in this frame.</summary>
    public static class Input
    {
        public static float horizontal;
        public static float vertical;
        public static bool space;

        public static float GetAxis(string axisName)
        {
            return axisName == "Horizontal" ? horizontal : vertical;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return space;
        }
    }

    /// <summary>The scene and its frame loop.</summary>
    public static class Engine
    {
        public const float frameTime = 0.1f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Empties the scene and the input, so that a new play starts from nothing.</summary>
        public static void Clear()
        {
            objects.Clear();
            overlaps.Clear();
            Input.horizontal = Input.vertical = 0;
            Input.space = false;
        }

        /// <summary>
        /// One frame: Start then Update on the scripts, bodies move, and triggers that another body's
        /// collider starts to overlap are told so.
        /// </summary>
        public static void Step()
        {
            foreach (var script in Components<MonoBehaviour>())
            {
                if (script.enabled && script.gameObject.live)
                {
                    if (!script.started)
                    {
                        script.started = true;
                        Send(script, "Start");
                    }
                    Send(script, "Update");
                }
            }
            foreach (var body in Components<Rigidbody2D>())
            {
                body.transform.position.x += body.velocity.x * frameTime;
                body.transform.position.y += body.velocity.y * frameTime;
            }
            var colliders = Components<Collider2D>();
            foreach (var trigger in colliders.Where(c => c.isTrigger))
            {
                foreach (var other in colliders.Where(c => c != trigger && c.GetComponent<Rigidbody2D>() != null))
                {
                    if (!trigger.IsTouching(other))
                    {
                        overlaps.Remove((trigger, other));
                    }
                    else if (overlaps.Add((trigger, other)))
                    {
                        foreach (var script in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
                        {
                            Send(script, "OnTriggerEnter2D", other);
                        }
                    }
                }
            }
        }

        private static List<T> Components<T>()
        {
            return objects.Where(o => o.live).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        /// <summary>Calls a script's message method by name, private ones too, where it has one.</summary>
        internal static void Send(Component component, string message, params object[] args)
        {
            if (component is MonoBehaviour)
            {
                component.GetType()
                    .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, args);
            }
        }
    }
}
