// Stand-in for Unity's Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public GameObject gameObject => go;
        public Transform transform => go.tr;

        public override string name
        {
            get => go.name;
            set => go.name = value;
        }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();

        // Engine hooks: Awake, becoming active in hierarchy, fix-ups after Instantiate copied the fields.
        internal virtual void EngineAwake()
        {
        }

        internal virtual void EngineActivated()
        {
        }

        internal virtual void AfterCopy()
        {
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            // Setting it only flips the flag here; Unity also calls the script's OnEnable or
            // OnDisable.
            set => isEnabled = value;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal override void EngineAwake() => Engine.Call(this, "Awake");
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        internal Vector3 localPos;
        internal Vector3 scale = Vector3.one;
        internal Quaternion rot = Quaternion.identity;
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition
        {
            get => localPos;
            set => localPos = value;
        }

        // World position: the parent's world position plus the local one (parents neither scale nor rotate it).
        public Vector3 position
        {
            get => (object)parentT == null ? localPos : parentT.position + localPos;
            set => localPos = (object)parentT == null ? value : value - parentT.position;
        }

        public Vector3 localScale
        {
            get => scale;
            set => scale = value;
        }

        public Transform parent
        {
            get => parentT;
            set => SetParent(value);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        // Keeps the world position; null makes a scene root.
        public void SetParent(Transform newParent)
        {
            if (ReferenceEquals(newParent, parentT))
            {
                return;
            }
            Vector3 world = position;
            if ((object)parentT != null)
            {
                parentT.children.Remove(this);
            }
            else
            {
                Engine.RemoveRoot(go);
            }
            parentT = newParent;
            if ((object)newParent != null)
            {
                newParent.children.Add(this);
                Engine.MarkPrefab(go, newParent.go.isPrefab);
            }
            else
            {
                Engine.AddRoot(go);
            }
            position = world;
        }

        // World scale: the product of the local scales up the parents.
        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = scale;
                for (Transform p = parentT; (object)p != null; p = p.parentT)
                {
                    s = new Vector3(s.x * p.scale.x, s.y * p.scale.y, s.z * p.scale.z);
                }
                return s;
            }
        }
    }
}
