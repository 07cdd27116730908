// Stands in for the engine's player loop, the part the Unity host plays: tests and examples call
// Step to run a frame. Messages are sent as the engine sends them, and an exception thrown by one is
// logged and the frame goes on.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<GameObject> gameObjects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// One frame: advances Time by deltaTime, sends Start to the scripts that have not started,
        /// Update to all, resumes coroutines, destroys what Destroy was given, then ends the frame's
        /// key presses and typed text (Input). Only enabled
        /// scripts on GameObjects active in the hierarchy take part.
        /// </summary>
        public static void Step(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            List<MonoBehaviour> behaviours = LiveBehaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && IsLive(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && IsLive(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                GameObject owner = coroutine.owner.gameObject;
                if (coroutine.owner.destroyed || (owner != null && !owner.activeInHierarchy))
                {
                    coroutine.done = true;
                }
                coroutine.Step();
            }
            coroutines.RemoveAll(c => c.done);
            DestroyPending();
            Input.EndFrame();
        }

        /// <summary>
        /// Sends OnApplicationPause(paused), as the engine does when the app goes to or comes back
        /// from the background.
        /// </summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                if (IsLive(behaviour))
                {
                    Send(behaviour, "OnApplicationPause", paused);
                }
            }
        }

        /// <summary>
        /// Destroys every GameObject at once, stops all coroutines, sets Time back to zero and lifts
        /// every touch: a fresh start for the next test.
        /// </summary>
        public static void Reset()
        {
            toDestroy.AddRange(gameObjects);
            DestroyPending();
            coroutines.Clear();
            Time.deltaTime = 0;
            Time.time = 0;
            Time.frameCount = 0;
            Input.touches = new Touch[0];
            Input.EndFrame();
        }

        internal static IEnumerable<GameObject> GameObjects()
        {
            return gameObjects.ToArray();
        }

        internal static void Register(GameObject gameObject)
        {
            gameObjects.Add(gameObject);
        }

        internal static void AddCoroutine(Coroutine coroutine)
        {
            coroutines.Add(coroutine);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in coroutines)
            {
                if (coroutine.owner == owner)
                {
                    coroutine.done = true;
                }
            }
        }

        internal static void DestroyAtEndOfFrame(Object obj)
        {
            toDestroy.Add(obj);
        }

        /// <summary>
        /// Calls the named message on the script if its class (or a base) declares one taking the
        /// arguments given; an exception from it is logged.
        /// </summary>
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = FindMessage(behaviour.GetType(), message, args.Length);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static MethodInfo FindMessage(Type type, string message, int argumentCount)
        {
            string key = type.FullName + "." + message;
            MethodInfo found;
            if (messages.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == message && method.GetParameters().Length == argumentCount)
                    {
                        found = method;
                    }
                }
            }
            messages[key] = found;
            return found;
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in gameObjects)
            {
                foreach (Component component in gameObject.Components)
                {
                    if (component is MonoBehaviour)
                    {
                        behaviours.Add((MonoBehaviour)component);
                    }
                }
            }
            return behaviours;
        }

        private static bool IsLive(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        private static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (obj.destroyed)
                {
                    continue;
                }
                GameObject gameObject = obj as GameObject;
                Component component = obj as Component;
                if (gameObject != null)
                {
                    for (int i = 0; i < gameObject.transform.childCount; i++)
                    {
                        toDestroy.Add(gameObject.transform.GetChild(i).gameObject);
                    }
                    foreach (Component part in gameObject.Components)
                    {
                        DestroyComponent(part);
                    }
                    gameObject.transform.Detach();
                    gameObjects.Remove(gameObject);
                }
                else if (component != null)
                {
                    DestroyComponent(component);
                    if (component.gameObject != null)
                    {
                        component.gameObject.Components.Remove(component);
                    }
                }
                obj.destroyed = true;
            }
        }

        private static void DestroyComponent(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && behaviour.awake && !behaviour.destroyed)
            {
                StopCoroutines(behaviour);
                Send(behaviour, "OnDestroy");
            }
            component.destroyed = true;
        }
    }
}
