// Stand-in for the Unity engine: the frame loop, messages, coroutines and scene loading that the
// player drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Of the per-frame messages only Start and Update are sent here; Unity also sends FixedUpdate
    /// and LateUpdate each frame, and OnDestroy when a script is destroyed, which nothing in this
    /// stub calls.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.done = true;
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this))
            {
                c.done = true;
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal float resumeAt;
        internal Coroutine waitingFor;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// What the host program (the player) calls: scene builders, frames and the quit flag.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;

        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        private static string pendingScene;
        private static bool loading;

        public static string CurrentScene { get; private set; }
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>Forgets every object, scene and saved value held in memory, as a new process would.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                go.destroyed = true;
            }
            GameObject.all.Clear();
            coroutines.Clear();
            scenes.Clear();
            pendingAwake.Clear();
            pendingScene = CurrentScene = null;
            QuitRequested = false;
            Time.time = 0f;
            Input.Clear();
            PlayerPrefs.Reload();
        }

        public static void LoadSceneNow(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToArray())
            {
                go.DestroyNow();
            }
            CurrentScene = sceneName;
            loading = true;
            build();
            loading = false;
            foreach (MonoBehaviour mb in pendingAwake.ToArray())
            {
                if (!mb.destroyed && mb.gameObject.activeInHierarchy && !mb.awoken)
                {
                    Awake(mb);
                }
            }
            pendingAwake.Clear();
        }

        internal static void RequestScene(string sceneName)
        {
            pendingScene = sceneName;
        }

        /// <summary>One frame: Start for new scripts, Update, then coroutines, then a requested scene load.</summary>
        public static void Frame()
        {
            Time.time += FrameTime;
            foreach (MonoBehaviour mb in Behaviours().Where(b => !b.started).ToArray())
            {
                if (mb.isActiveAndEnabled && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in Behaviours().Where(b => b.started).ToArray())
            {
                if (mb.isActiveAndEnabled)
                {
                    Call(mb, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            Input.Clear();
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                LoadSceneNow(next);
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return GameObject.all.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray());
        }

        internal static void Step(Coroutine c)
        {
            if (c.done)
            {
                return;
            }
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
            {
                c.done = true;
                return;
            }
            if (Time.time < c.resumeAt || (c.waitingFor != null && !c.waitingFor.done))
            {
                return;
            }
            c.waitingFor = null;
            if (!c.routine.MoveNext())
            {
                c.done = true;
                return;
            }
            object current = c.routine.Current;
            if (current is WaitForSeconds w)
            {
                c.resumeAt = Time.time + w.seconds - FrameTime / 2;
            }
            else if (current is Coroutine inner)
            {
                c.waitingFor = inner;
            }
            else if (current is IEnumerator nested)
            {
                c.waitingFor = c.owner.StartCoroutine(nested);
            }
            else
            {
                // Any other yielded value only waits one frame here, where Unity gives
                // instructions such as WaitForEndOfFrame or WaitForFixedUpdate their own timing.
                c.resumeAt = Time.time + FrameTime / 2;
            }
        }

        internal static void Call(MonoBehaviour mb, string methodName)
        {
            MethodInfo m = mb.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null)
            {
                return;
            }
            object result;
            try
            {
                result = m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return;
            }
            if (result is IEnumerator routine)
            {
                mb.StartCoroutine(routine);
            }
        }

        private static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled)
            {
                Call(mb, "OnEnable");
            }
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy)
            {
                if (loading)
                {
                    pendingAwake.Add(mb);
                }
                else
                {
                    Awake(mb);
                }
            }
            else if (c is Behaviour b && c.gameObject.activeInHierarchy)
            {
                b.OnEnabled();
            }
        }

        internal static void Activated(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    if (loading && !mb.awoken)
                    {
                        pendingAwake.Add(mb);
                    }
                    else if (!mb.awoken)
                    {
                        Awake(mb);
                    }
                    else if (mb.enabled)
                    {
                        Call(mb, "OnEnable");
                    }
                }
                else if (c is Behaviour b && b.enabled)
                {
                    b.OnEnabled();
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Activated(child.gameObject);
                }
            }
        }

        internal static void Deactivated(GameObject go)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner.gameObject == go))
            {
                c.done = true;
            }
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                // OnDisable goes to every MonoBehaviour on the object here, disabled ones too,
                // while Unity sends it only to scripts that are enabled.
                Call(mb, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivated(child.gameObject);
                }
            }
        }
    }
}
