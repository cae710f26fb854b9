// Stand-in for the Unity engine: objects, game objects and components, without rendering.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        /// <summary>
        /// Both kinds of target go at once here with no OnDestroy, and a component gets no
        /// OnDisable; Unity delays destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object target)
        {
            GameObject go = target as GameObject;
            if (go != null)
            {
                go.DestroyNow();
            }
            else if (target is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>Components of that type on active objects, in the order the objects were made.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        private bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here; Unity gives a new GameObject a plain
            // Transform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == active)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                Engine.Activated(this);
            }
            else if (was && !activeInHierarchy)
            {
                Engine.Deactivated(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public IEnumerable<T> GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                yield break;
            }
            foreach (T c in components.OfType<T>())
            {
                yield return c;
            }
            foreach (Transform child in transform.children)
            {
                foreach (T c in child.gameObject.GetComponentsInChildren<T>())
                {
                    yield return c;
                }
            }
        }

        public void SendMessage(string methodName)
        {
            // With no receiver nothing is logged, while Unity's default logs an error.
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    Engine.Call(mb, methodName);
                }
            }
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                // Only public methods are found here, where Unity also calls private ones.
                System.Reflection.MethodInfo m = c.GetType().GetMethod(methodName, new[] { value.GetType() });
                m?.Invoke(c, new[] { value });
            }
        }

        public static GameObject Find(string name)
        {
            // Only names are matched here; Unity also accepts a path with '/' through the
            // hierarchy.
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, where Unity throws a UnityException.
            return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        internal void DestroyNow()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            if (activeInHierarchy)
            {
                Engine.Deactivated(this);
            }
            destroyed = true;
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            transform.SetParent(null);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public void SendMessage(string methodName)
        {
            gameObject.SendMessage(methodName);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        /// <summary>
        /// Setting enabled never sends OnEnable or OnDisable to a MonoBehaviour here, since
        /// OnEnabled is empty and MonoBehaviour does not override it; Unity sends both.
        /// </summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (value && gameObject.activeInHierarchy)
                {
                    OnEnabled();
                }
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }

        internal virtual void OnEnabled()
        {
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        /// <summary>
        /// position is stored as given, not derived from the parent, so children don't follow their
        /// parent as they do in Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
