// Stand-in for the Unity engine (namespace UnityEngine): a plain replacement with only the members
// that the project's code calls, so the scripts build and run outside Unity. No rendering, physics
// or real scene loading.
namespace UnityEngine
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => this.gameObject.transform;

        public T GetComponent<T>() => this.gameObject.GetComponent<T>();

        /// <summary>
        /// Looks on this component's own object first, then up its parents.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = this.transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }

            return default;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;

        public Transform parent;
    }

    public class Collider2D : Behaviour
    {
    }

    public class GameObject
    {
        private readonly List<Component> _components = new List<Component>();

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.AddComponent<Transform>();
        }

        public Transform transform => (Transform)this._components[0];

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => this.activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            this._components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in this._components)
            {
                if (component is T found)
                {
                    return found;
                }
            }

            return default;
        }

        /// <summary>
        /// Calls the named method, private or public, on each component that has it, passing value
        /// where the method takes a parameter.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in this._components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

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

    public struct Vector3
    {
        public float x;

        public float y;

        public Vector3(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector3 operator /(Vector3 v, float d) => new Vector3(v.x / d, v.y / d);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    /// <summary>
    /// Only the position is kept; the size is not read.
    /// </summary>
    public struct Rect
    {
        public float x;

        public float y;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class RectOffset
    {
        public int top;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// The engine's key-value store, kept in memory here.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> Values = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => Values[key] = value;

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteAll() => Values.Clear();
    }
}
