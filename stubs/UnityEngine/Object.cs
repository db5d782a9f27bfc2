// Stand-in of the Unity engine: Object (naming, null semantics of destroyed objects, Instantiate, Destroy, finding).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // Unity's comparison: a destroyed object equals null, two live objects are equal only if the same.
        private static bool CompareBaseObjects(Object a, Object b)
        {
            bool aNull = (object)a == null;
            bool bNull = (object)b == null;
            if (aNull && bNull)
            {
                return true;
            }
            if (bNull)
            {
                return a.destroyed;
            }
            if (aNull)
            {
                return b.destroyed;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b)
        {
            return CompareBaseObjects(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !CompareBaseObjects(a, b);
        }

        public override bool Equals(object other)
        {
            Object otherObject = other as Object;
            if ((object)otherObject == null && other != null)
            {
                return false;
            }
            return CompareBaseObjects(this, otherObject);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // ---- Instantiate ----

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return CloneOf(original, position, rotation);
        }

        private static GameObject SourceOf(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            // Only GameObjects and Components can be cloned in this stub; Unity's Instantiate also
            // copies other Objects such as ScriptableObjects.
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                throw new ArgumentException("Only GameObjects and Components can be instantiated here: " + original);
            }
            return source;
        }

        private static T CloneOf<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = SourceOf(original);
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
                }
            }
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.localRotation = rotation;
            if (clone.activeInHierarchy)
            {
                Engine.ActivateTree(clone);
            }
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(original.name, false);
            clone.tag = original.tag;
            clone.activeSelfFlag = original.activeSelfFlag;
            map[original] = clone;
            foreach (Component component in original.components)
            {
                Component copy;
                if (component is Transform)
                {
                    copy = ((Transform)component).CopyValues();
                }
                else
                {
                    copy = (Component)Activator.CreateInstance(component.GetType(), true);
                }
                clone.Attach(copy);
                map[component] = copy;
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.parentTransform = clone.transform;
                clone.transform.children.Add(childClone.transform);
            }
            return clone;
        }

        private static void CopyFields(Component original, Component copy, Dictionary<Object, Object> map)
        {
            if (original is Behaviour)
            {
                ((Behaviour)copy).enabledFlag = ((Behaviour)original).enabledFlag;
            }
            for (Type type = original.GetType(); !IsEngineBase(type); type = type.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (FieldInfo field in type.GetFields(flags))
                {
                    // Every instance field is copied here, private ones included, and objects held
                    // in fields other than arrays and lists are shared with the original; Unity's
                    // Instantiate copies only serialized fields and gives serializable class
                    // fields their own copies.
                    field.SetValue(copy, Remap(field.GetValue(original), map));
                }
            }
        }

        private static bool IsEngineBase(Type type)
        {
            return type == null || type == typeof(MonoBehaviour) || type == typeof(Behaviour)
                || type == typeof(Component) || type == typeof(Object) || type == typeof(object);
        }

        // References into the cloned hierarchy point at the clones; lists and arrays are new copies.
        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            if ((object)obj != null)
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                if (array.Rank == 1)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        copy.SetValue(Remap(array.GetValue(i), map), i);
                    }
                }
                return copy;
            }
            if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }

        // ---- Destroy ----

        public static void Destroy(Object obj)
        {
            // Destruction happens at once here, inside the call; Unity's Destroy only marks the
            // object and destroys it after the current Update loop.
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject)
            {
                Engine.DestroyGameObject((GameObject)obj);
            }
            else if (obj is Component)
            {
                Engine.DestroyComponent((Component)obj);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        // ---- Finding ----

        // Components of type T on objects active in the hierarchy, in creation order.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>(false);
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            return Array.ConvertAll(FindObjectsOfType(typeof(T), includeInactive), found => (T)found);
        }

        public static Object[] FindObjectsOfType(Type type, bool includeInactive = false)
        {
            var found = new List<Object>();
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                foreach (GameObject go in Engine.objects)
                {
                    if (includeInactive || go.activeInHierarchy)
                    {
                        found.Add(go);
                    }
                }
            }
            foreach (Component component in Engine.components)
            {
                if (type.IsInstanceOfType(component) && (includeInactive || component.gameObject.activeInHierarchy))
                {
                    found.Add(component);
                }
            }
            return found.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }
    }
}
