// Stand-in for the Unity engine, which is not on these machines: the scene's objects and
// components, with only the members that the game's scripts and the start call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The object leaves the scene: no more Find, Update or triggers.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
            }
        }

        /// <summary>No other scene is ever loaded here, so every object stays.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool active => activeSelf;
        public GameObject gameObject => this;
        public Transform transform { get; }

        internal bool live => activeSelf && !destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Send(component, "Awake");
            return component;
        }

        /// <summary>An active object of the scene with this name, or null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.live && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        public Vector2 position;

        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }

        /// <summary>The i-th child, in the order the children were parented.</summary>
        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Animator : Behaviour
    {
        /// <summary>The last trigger set, where the start and the tests read it.</summary>
        public string trigger;

        public void SetTrigger(string name)
        {
            trigger = name;
        }
    }

    public class Canvas : Behaviour
    {
    }

    public static class Debug
    {
        /// <summary>The engine's log, not the screen: standard error.</summary>
        public static void Log(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only here so that the namespace exists: no other scene is ever loaded.</summary>
    public static class SceneManager
    {
    }
}
