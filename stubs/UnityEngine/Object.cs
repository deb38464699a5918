// Stand-in for the Unity engine, not the engine itself: only the types and members that the mod
// and its start use. Nothing is rendered or simulated; Instantiate copies objects as the engine
// does, so that every pooled copy can be tuned on its own.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public string name;

        public HideFlags hideFlags;

        /// <summary>
        /// Copies a GameObject with its children and their components, or any other object; nested
        /// plain data is copied, while references to other objects stay shared.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Unity points references to objects inside the copied hierarchy at their copies, but
            // here such references keep pointing at the original's objects.
            Object copy = original is GameObject gameObject ? gameObject.CopyTree() : original.Clone();

            copy.name = original.name + "(Clone)";

            return (T)copy;
        }

        /// <summary>
        /// Unity's Destroy also destroys whole GameObjects and acts only after the current frame's
        /// updates. This stub removes a component at once and ignores anything else.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }

        internal virtual Object Clone()
        {
            Object copy = (Object)MemberwiseClone();

            CopyFields(this, copy);

            return copy;
        }

        private static void CopyFields(object source, object target)
        {
            for (Type type = source.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(target, CopyValue(field.GetValue(source)));
                }
            }
        }

        private static object CopyValue(object value)
        {
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();

                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i)), i);
                }

                return copy;
            }

            if (value == null || value is Object || value is string || value.GetType().IsValueType || !value.GetType().IsSerializable)
            {
                return value;
            }

            object clone = memberwiseClone.Invoke(value, null);

            CopyFields(value, clone);

            return clone;
        }
    }

    /// <summary>
    /// Unity logs a warning for a ScriptableObject made with new and expects CreateInstance
    /// instead, but this stub accepts new silently.
    /// </summary>
    public class ScriptableObject : Object
    {
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public int layer;

        public GameObject(string name)
        {
            this.name = name;

            AddComponent<Transform>();
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        /// <summary>
        /// Adds a new component and, as the engine does, calls its Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();

            Attach(component);

            component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);

            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>
        /// The object's own components first, then each child's, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = components.OfType<T>().ToList();

            foreach (Transform child in transform.children)
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }

            return found.ToArray();
        }

        internal GameObject CopyTree()
        {
            GameObject copy = new GameObject(name) { hideFlags = hideFlags, layer = layer };

            copy.transform.localPosition = transform.localPosition;

            copy.transform.localScale = transform.localScale;

            foreach (Component component in components.Skip(1))
            {
                copy.Attach((Component)component.Clone());
            }

            foreach (Transform child in transform.children)
            {
                child.gameObject.CopyTree().transform.SetParent(copy.transform);
            }

            return copy;
        }

        private void Attach(Component component)
        {
            component.gameObject = this;

            components.Add(component);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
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
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;

        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// Unity's SetParent also removes the transform from its old parent and by default keeps
        /// its world position. This stub only adds it to the new parent's children.
        /// </summary>
        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }
    }

    public enum HideFlags
    {
        None = 0,
        DontSave = 52
    }
}
