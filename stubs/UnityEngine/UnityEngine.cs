// Plain stand-in for the Unity engine, which is not rebuilt here: only the members that src/,
// example/ and tests/ call, under the engine's own names, so that the scripts compile and run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        bool destroyed;

        public string name { get; set; }

        // Takes effect at once; a destroyed component is taken off its GameObject.
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
                component.gameObject.components.Remove(component);
        }

        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.destroyed;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method, public or not, on each component, as the engine calls Start.
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToList())
                component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        // Its own GameObject first, then its children's, depth first.
        public T GetComponentInChildren<T>() where T : Component
        {
            return GetComponent<T>() ?? transform.children.Select(child => child.GetComponentInChildren<T>()).FirstOrDefault(found => found is not null);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class SerializeField : Attribute
    {
    }

    public static class Application
    {
        // The engine reads it from the player settings; here the program sets it.
        public static string identifier { get; set; }

        // No browser here: the address goes to standard output.
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        // Calls a copy, so a listener that rewires the button does not break the click.
        public void Invoke()
        {
            foreach (var call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}
