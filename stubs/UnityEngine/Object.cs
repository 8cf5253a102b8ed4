// Stand-in for the Unity engine (the host), which cannot run here: the object model the scripts use.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// As Unity's: a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// Clones the object with its children and components; references to objects inside the
        /// original point at their copies. The clone is in the scene, and its behaviours wake.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            copy.transform.parent = parent;
            // Only the public instance fields of non-Transform components are carried over. Unity
            // copies every serialized field, including private ones marked SerializeField, and
            // gives plain serializable class fields their own copies; this stub passes such
            // references through unchanged.
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Transform || !(pair.Key is Component)) continue;
                foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                }
            }
            // Awake runs on every copied behaviour, even under an inactive object, while Unity
            // calls it only once the object is active.
            foreach (Object o in map.Values)
            {
                if (o is MonoBehaviour) Engine.Call((MonoBehaviour)o, "Awake");
            }
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name);
            go.activeSelf = original.activeSelf;
            go.transform.position = original.transform.position;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, map).transform.parent = go.transform;
            }
            return go;
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object && map.ContainsKey((Object)value)) return map[(Object)value];
            if (value is Array)
            {
                Array from = (Array)value;
                Array to = Array.CreateInstance(from.GetType().GetElementType(), from.Length);
                for (int i = 0; i < from.Length; i++) to.SetValue(Remap(from.GetValue(i), map), i);
                return to;
            }
            if (value is System.Collections.IList && value.GetType().IsGenericType)
            {
                System.Collections.IList to = (System.Collections.IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (System.Collections.IList)value) to.Add(Remap(item, map));
                return to;
            }
            return value;
        }

        /// <summary>
        /// Takes effect at the end of the frame. Null is allowed.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.toDestroy.Add(obj);
        }

        /// <summary>
        /// The components of that type on active scene objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is T) found.Add((T)c);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Only a GameObject is accepted here; Unity also takes a component and keeps that
        /// component's whole object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }
    }

    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool keep;
        internal bool isPrefab;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool isPrefab)
        {
            this.name = name;
            this.isPrefab = isPrefab;
            transform = new Transform();
            Attach(transform);
            if (!isPrefab) Engine.objects.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        /// <summary>
        /// Only the flag changes; Unity also sends OnEnable or OnDisable to the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed) return (T)c;
            }
            return null;
        }

        /// <summary>
        /// Adds the components that RequireComponent names first; on a scene object, Awake runs at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (components.Find(c => r.type.IsInstanceOfType(c)) == null) Attach((Component)Activator.CreateInstance(r.type));
            }
            T component = new T();
            Attach(component);
            // Awake runs here even when the object is inactive, unlike Unity.
            if (!isPrefab && component is MonoBehaviour) Engine.Call(component as MonoBehaviour, "Awake");
            return component;
        }

        /// <summary>
        /// Active scene objects only; prefabs are not seen.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }
    }
}
