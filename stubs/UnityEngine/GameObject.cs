// Stand-in for Unity's GameObject: name, tag, layer, active state, components and scene lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true;
        [NonSerialized] internal bool isPrefab;
        [NonSerialized] internal readonly Transform tr = new Transform();

        /// <summary>
        /// Any string can be stored as the tag here, while Unity throws when a tag that is not
        /// defined in the project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, true)
        {
        }

        // A new object is a scene root; Instantiate registers its copies itself.
        internal GameObject(string name, bool register)
        {
            objectName = name;
            tr.go = this;
            components.Add(tr);
            if (register)
            {
                Engine.AddRoot(this);
            }
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && ((object)tr.parentT == null || tr.parentT.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was && !value)
            {
                Engine.Deactivated();
            }
            else if (!was && activeInHierarchy)
            {
                Engine.Activated(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(T) == typeof(Transform))
            {
                return (T)(Component)tr;
            }
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.go = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    list.Add(found);
                }
            }
            return list.ToArray();
        }

        // Self then children depth-first, only objects active in hierarchy.
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            if (activeInHierarchy)
            {
                Collect(list);
            }
            return list.ToArray();
        }

        void Collect<T>(List<T> list)
        {
            list.AddRange(GetComponents<T>());
            foreach (Transform child in tr.children)
            {
                if (child.go.active)
                {
                    child.go.Collect(list);
                }
            }
        }

        // Both: live scene objects active in hierarchy, the first in hierarchy order.
        public static GameObject FindGameObjectWithTag(string tag) => Engine.SceneList().Find(go => go.activeInHierarchy && go.tag == tag);
        /// <summary>
        /// Compares the whole name only; Unity's Find also reads a name containing '/' as a path
        /// down the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.SceneList().Find(go => go.activeInHierarchy && go.name == name);
    }
}
