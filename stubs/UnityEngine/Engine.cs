// Stand-in of the Unity engine: the frame loop and lifecycle calls (Awake, OnEnable, Start, Update, OnDisable,
// OnDestroy) that Unity makes by reflection, including private methods. The host runs frames through Engine.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Live objects and components of the scene, in creation order.
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();

        // True while a scene builder runs: Awake and OnEnable wait until the whole scene is built.
        internal static bool deferring;

        // Exceptions thrown by lifecycle methods and coroutines; Unity logs them and carries on, and so does this.
        public static readonly List<Exception> Exceptions = new List<Exception>();

        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messageCache =
            new Dictionary<Type, Dictionary<string, MethodInfo>>();

        // Runs one frame of the given length: Start where due, Update, then the coroutines.
        public static void RunFrame(float seconds)
        {
            // Unlike Unity, a frame here sends no FixedUpdate or LateUpdate; it runs only Start,
            // then Update, then the coroutines.
            Time.BeginFrame(seconds);
            List<MonoBehaviour> behaviours = LiveBehaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.onEnableCalled && !behaviour.started)
                {
                    behaviour.started = true;
                    SendMessage(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.onEnableCalled && behaviour.started)
                {
                    SendMessage(behaviour, "Update");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.destroyed || behaviour.coroutines.Count == 0 || !behaviour.gameObject.activeInHierarchy)
                {
                    continue;
                }
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                {
                    AdvanceCoroutine(coroutine);
                }
            }
            Input.EndFrame();
        }

        internal static List<MonoBehaviour> LiveBehaviours()
        {
            var behaviours = new List<MonoBehaviour>();
            foreach (Component component in components)
            {
                if (component is MonoBehaviour)
                {
                    behaviours.Add((MonoBehaviour)component);
                }
            }
            return behaviours;
        }

        // ---- Lifecycle ----

        // Awake once ever, then OnEnable if enabled; only on objects active in the hierarchy.
        internal static void Wake(MonoBehaviour behaviour)
        {
            if (deferring || behaviour.destroyed || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                SendMessage(behaviour, "Awake");
            }
            if (behaviour.enabledFlag && !behaviour.onEnableCalled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.onEnableCalled = true;
                SendMessage(behaviour, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour behaviour)
        {
            if (behaviour.onEnableCalled)
            {
                behaviour.onEnableCalled = false;
                SendMessage(behaviour, "OnDisable");
            }
        }

        // The object has just become active in the hierarchy: wake it and its active children.
        internal static void ActivateTree(GameObject go)
        {
            if (deferring || go.destroyed || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in go.components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Wake((MonoBehaviour)component);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelfFlag)
                {
                    ActivateTree(child.gameObject);
                }
            }
        }

        // The object has just stopped being active in the hierarchy: OnDisable and its coroutines stop.
        internal static void DeactivateTree(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    Disable(behaviour);
                    behaviour.StopAllCoroutines();
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelfFlag)
                {
                    DeactivateTree(child.gameObject);
                }
            }
        }

        // Awake and OnEnable for everything built while deferring, in creation order.
        internal static void WakeAll()
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Wake((MonoBehaviour)component);
                }
            }
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                DeactivateTree(go);
            }
            CallOnDestroy(go);
            if ((object)go.transform.parentTransform != null)
            {
                go.transform.parentTransform.children.Remove(go.transform);
            }
            MarkDestroyed(go);
        }

        private static void CallOnDestroy(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && behaviour.awoken && !behaviour.destroyed)
                {
                    SendMessage(behaviour, "OnDestroy");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                CallOnDestroy(child.gameObject);
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component component in go.components)
            {
                component.destroyed = true;
                components.Remove(component);
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    behaviour.StopAllCoroutines();
                }
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        internal static void DestroyComponent(Component component)
        {
            if (component is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
                return;
            }
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Disable(behaviour);
                behaviour.StopAllCoroutines();
                if (behaviour.awoken)
                {
                    SendMessage(behaviour, "OnDestroy");
                }
            }
            component.destroyed = true;
            component.gameObject.components.Remove(component);
            components.Remove(component);
        }

        // ---- Messages ----

        // Calls the parameterless method of that name, private or public, declared on the class or a base class.
        internal static void SendMessage(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = FindMessage(behaviour.GetType(), message);
            if (method == null)
            {
                return;
            }
            try
            {
                // Any message method that returns an IEnumerator is started as a coroutine here;
                // Unity does this for Start but not for Awake or Update.
                object result = method.Invoke(behaviour, null);
                IEnumerator routine = result as IEnumerator;
                if (routine != null && !behaviour.destroyed)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
            }
        }

        private static MethodInfo FindMessage(Type type, string message)
        {
            Dictionary<string, MethodInfo> methods;
            if (!messageCache.TryGetValue(type, out methods))
            {
                methods = new Dictionary<string, MethodInfo>();
                messageCache[type] = methods;
            }
            MethodInfo method;
            if (methods.TryGetValue(message, out method))
            {
                return method;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                method = t.GetMethod(message, flags, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    break;
                }
            }
            methods[message] = method;
            return method;
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        // ---- Coroutines ----

        private static void AdvanceCoroutine(Coroutine coroutine)
        {
            if (coroutine.done || coroutine.lastFrame == Time.frameCount)
            {
                return;
            }
            if (coroutine.waitingFor != null && !coroutine.waitingFor.done)
            {
                return;
            }
            if (coroutine.secondsLeft > 0)
            {
                coroutine.secondsLeft -= Time.deltaTime;
                if (coroutine.secondsLeft > 1e-6)
                {
                    return;
                }
            }
            StepCoroutine(coroutine);
        }

        // Runs the coroutine up to its next yield.
        internal static void StepCoroutine(Coroutine coroutine)
        {
            while (!coroutine.done)
            {
                if (coroutine.stack.Count == 0)
                {
                    Finish(coroutine);
                    return;
                }
                IEnumerator routine = coroutine.stack.Peek();
                bool moved;
                try
                {
                    moved = routine.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                    Finish(coroutine);
                    return;
                }
                if (coroutine.done)
                {
                    return;
                }
                if (!moved)
                {
                    coroutine.stack.Pop();
                    continue;
                }
                object yielded = routine.Current;
                if (yielded is IEnumerator)
                {
                    coroutine.stack.Push((IEnumerator)yielded);
                    continue;
                }
                WaitForSeconds wait = yielded as WaitForSeconds;
                // Any yielded value other than an IEnumerator, WaitForSeconds or Coroutine waits
                // exactly one frame here, so WaitForEndOfFrame resumes on the next frame rather
                // than at the end of the current frame as in Unity.
                coroutine.secondsLeft = wait != null ? wait.seconds : 0;
                coroutine.waitingFor = yielded as Coroutine;
                coroutine.lastFrame = Time.frameCount;
                return;
            }
        }

        private static void Finish(Coroutine coroutine)
        {
            coroutine.done = true;
            coroutine.owner.coroutines.Remove(coroutine);
        }
    }
}
