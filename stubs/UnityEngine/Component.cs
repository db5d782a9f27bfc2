// Stand-in of the Unity engine: Component, Behaviour, MonoBehaviour, coroutines and WaitForSeconds.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentInParent<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value)
                {
                    return;
                }
                enabledFlag = value;
                MonoBehaviour behaviour = this as MonoBehaviour;
                if (behaviour != null && !destroyed && gameObject.activeInHierarchy && behaviour.awoken)
                {
                    if (value)
                    {
                        Engine.Wake(behaviour);
                    }
                    else
                    {
                        Engine.Disable(behaviour);
                    }
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledFlag && !destroyed && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool onEnableCalled;
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (destroyed || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine);
            coroutines.Add(coroutine);
            Engine.StepCoroutine(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in coroutines)
            {
                coroutine.done = true;
            }
            coroutines.Clear();
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // A running coroutine: a stack of iterators (a yielded IEnumerator runs nested) and what it waits for.
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal double secondsLeft;
        internal Coroutine waitingFor;
        internal int lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
