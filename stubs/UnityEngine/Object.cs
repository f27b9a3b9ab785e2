// Stand-in for Unity's Object: names, null-when-destroyed comparison, Instantiate (deep copy) and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal string objectName = "";
        [NonSerialized] internal bool destroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        // A destroyed object compares equal to null, as in Unity.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        /// <summary>
        /// Compares references only, so a destroyed object's Equals(null) is false here, while
        /// Unity's Equals treats a destroyed object as equal to null.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public static T Instantiate<T>(T original) where T : Object => Copy(original, false, Vector3.zero, Quaternion.identity);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Copy(original, true, position, rotation);

        // At the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj)
            {
                Engine.QueueDestroy(obj);
            }
        }

        // Copies the hierarchy, then the components' fields with references into the copy remapped.
        static T Copy<T>(T original, bool placed, Vector3 position, Quaternion rotation) where T : Object
        {
            if (!original)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // A plain asset (sprite, clip): a blank object of the same type.
                T blank = (T)Activator.CreateInstance(original.GetType(), true);
                blank.name = original.name + "(Clone)";
                return blank;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from)
                {
                    Component to = (Component)pair.Value;
                    foreach (FieldInfo f in FieldsToCopy(from.GetType()))
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                    to.AfterCopy();
                }
            }
            copy.name = source.name + "(Clone)";
            copy.tr.localPos = placed ? position : source.tr.position;
            if (placed)
            {
                copy.tr.rot = rotation;
            }
            Engine.AddRoot(copy);
            Engine.Activated(copy);
            return (T)map[original];
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, false);
            map[source] = go;
            map[source.tr] = go.tr;
            go.tag = source.tag;
            go.layer = source.layer;
            go.active = source.active;
            go.tr.parentT = parent;
            parent?.children.Add(go.tr);
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                    nc.go = go;
                    go.components.Add(nc);
                    map[c] = nc;
                }
            }
            foreach (Transform child in source.tr.children)
            {
                CopyHierarchy(child.go, go.tr, map);
            }
            return go;
        }

        static readonly Dictionary<Type, List<FieldInfo>> copyFields = new Dictionary<Type, List<FieldInfo>>();

        // Stand-in components copy all their own data fields; the game's scripts copy their public fields.
        static List<FieldInfo> FieldsToCopy(Type type)
        {
            if (copyFields.TryGetValue(type, out List<FieldInfo> list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            for (Type t = type; t != typeof(object); t = t.BaseType)
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.Public;
                // For the game's own types only public fields are copied; Unity also copies
                // private fields marked [SerializeField].
                if (t.Assembly == typeof(Object).Assembly)
                {
                    flags |= BindingFlags.NonPublic;
                }
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                    {
                        list.Add(f);
                    }
                }
            }
            copyFields[type] = list;
            return list;
        }

        // References into the copied hierarchy point at the copies; arrays are copied element-wise.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : value;
            }
            if (value is Array array && array.Rank == 1)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            // A List field is handed on as the same list, so original and copy share it; Unity
            // gives the clone its own list.
            return value;
        }
    }
}
