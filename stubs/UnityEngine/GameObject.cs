// Stand-in for the Unity engine (not the engine): game objects, components and the message calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();
        public string name;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        /// <summary>
        /// Unlike Unity, which runs Awake on a component as soon as it is added to an active
        /// object, this stub calls nothing; Awake runs only when broadcast.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            List<T> found = new List<T>();
            foreach (Component component in GetComponentsInChildren(typeof(T)))
                found.Add(component as T);
            return found.ToArray();
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (Component component in components)
                if (type.IsInstanceOfType(component))
                    found.Add(component);
            foreach (Transform child in transform.children)
                found.AddRange(child.gameObject.GetComponentsInChildren(type));
            return found.ToArray();
        }

        public void BroadcastMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>())
            {
                MethodInfo method = behaviour.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (method != null)
                    method.Invoke(behaviour, null);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
            }
        }
    }

    public class ExecuteInEditModeAttribute : Attribute
    {
    }
}
