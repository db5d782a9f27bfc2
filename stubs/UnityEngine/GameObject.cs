// Stand-in of the Unity engine: GameObject (components, activation, tags).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
            // Objects built with a name get a RectTransform here, where Unity gives a plain
            // Transform to objects created in code.
            Attach(new RectTransform());
        }

        // A bare object without a transform, used when cloning.
        internal GameObject(string name, bool unused)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is Transform)
            {
                transform = (Transform)component;
            }
            Engine.components.Add(component);
        }

        public bool activeSelf
        {
            get { return activeSelfFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; (object)t != null; t = t.parentTransform)
                {
                    if (!t.gameObject.activeSelfFlag)
                    {
                        return false;
                    }
                }
                return !destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (destroyed || activeSelfFlag == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            bool now = activeInHierarchy;
            if (!was && now)
            {
                Engine.ActivateTree(this);
            }
            else if (was && !now)
            {
                Engine.DeactivateTree(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return transform;
            }
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && activeInHierarchy)
            {
                Engine.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T)
                {
                    found.Add((T)(object)component);
                }
            }
            return found.ToArray();
        }

        // Depth first, self first; only objects active in the hierarchy unless includeInactive.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return default(T);
            }
            T own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        private void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children)
            {
                child.gameObject.CollectInChildren(found, includeInactive);
            }
        }

        // Self first, then up the parents; only objects active in the hierarchy unless includeInactive.
        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (Transform t = transform; (object)t != null; t = t.parentTransform)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    T found = t.gameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        // Active objects of the scene with the tag, in creation order.
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object carries gives an empty array here, while Unity throws for a tag
            // that is not defined.
            var found = new List<GameObject>();
            foreach (GameObject go in Engine.objects)
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    found.Add(go);
                }
            }
            return found.ToArray();
        }
    }
}
