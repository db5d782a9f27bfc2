// Stand-in of the Unity engine: Transform and RectTransform (positions without rotation or scale of parents).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        // World position: the parent's position plus the local position.
        public Vector3 position
        {
            get { return (object)parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = (object)parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == null)
            {
                parent = null; // a destroyed parent counts as none
            }
            for (Transform t = parent; (object)t != null; t = t.parentTransform)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("Cannot make " + name + " a child of itself or of its own child.");
                    return;
                }
            }
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 world = position;
            if ((object)parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = parent;
            if ((object)parent != null)
            {
                parent.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            bool nowActive = gameObject.activeInHierarchy;
            if (!wasActive && nowActive)
            {
                Engine.ActivateTree(gameObject);
            }
            else if (wasActive && !nowActive)
            {
                Engine.DeactivateTree(gameObject);
            }
        }

        // A direct child by name; a path "a/b" goes down one child a step.
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public void Translate(Vector3 translation)
        {
            position += translation;
        }

        // A detached copy of the local values, for cloning.
        internal virtual Transform CopyValues()
        {
            var copy = new Transform();
            CopyValuesTo(copy);
            return copy;
        }

        protected void CopyValuesTo(Transform copy)
        {
            copy.localPosition = localPosition;
            copy.localScale = localScale;
            copy.localRotation = localRotation;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        internal override Transform CopyValues()
        {
            var copy = new RectTransform();
            CopyValuesTo(copy);
            copy.sizeDelta = sizeDelta;
            return copy;
        }
    }
}
