// Stand-in for the Unity engine: the player loop through which a host runs frames.
// Engine rules kept here:
// - Awake when a component is added to an active object (or the object first becomes active), OnEnable on
//   activation, Start before the first Update, Update every frame; coroutines resume after Update.
// - WaitForSeconds and Invoke count scaled time (Time.time), so they stop while Time.timeScale is 0.
// - Destroy and SceneManager.LoadScene take effect at the end of the frame; a scene change destroys every
//   root object not kept by DontDestroyOnLoad, calling OnDestroy.
// - An exception in a script is logged and the frame goes on; a coroutine that throws is dropped.
// Time is simulated: the host advances it, the clock is never read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int steppedFrame;
        }

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static string sceneToLoad;
        internal static bool quitRequested;

        private static int frameCount;

        /// <summary>True once Application.Quit has taken effect.</summary>
        public static bool hasQuit { get; private set; }

        /// <summary>Clears the world and the engine's settings, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            routines.Clear();
            sceneToLoad = null;
            quitRequested = hasQuit = false;
            frameCount = 0;
            Time.Reset();
            Input.Reset();
            Application.Reset();
            SceneManager.activeSceneName = "";
        }

        /// <summary>Runs one frame of dt unscaled seconds.</summary>
        public static void Frame(float dt)
        {
            frameCount++;
            Time.Advance(dt);
            Input.BeginFrame();

            foreach (Behaviour b in Behaviours())
            {
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (Behaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled) Send(b, "Update");

            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.owner == null) invokes.Remove(inv);
                else if (Time.time >= inv.at)
                {
                    invokes.Remove(inv);
                    Send(inv.owner, inv.method);
                }
            }

            foreach (Routine r in routines.ToArray())
            {
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.steppedFrame < frameCount && Time.time >= r.resumeAt) Step(r);
            }

            EndOfFrame();
            Input.EndFrame();
        }

        /// <summary>The host's app goes to the background (true) or comes back (false).</summary>
        public static void ApplicationPause(bool paused)
        {
            foreach (Behaviour b in Behaviours())
                if (b.gameObject.activeInHierarchy) Send(b, "OnApplicationPause", paused);
        }

        private static IEnumerable<Behaviour> Behaviours()
        {
            return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<Behaviour>().Where(b => !b.destroyed);
        }

        private static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o is GameObject go) DestroyTree(go);
            }
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null && !go.keepOnLoad) DestroyTree(go);
                SceneManager.activeSceneName = scene;
                Console.WriteLine("[Scene] " + scene + " loaded");
            }
            if (quitRequested && !hasQuit)
            {
                foreach (Behaviour b in Behaviours()) Send(b, "OnApplicationQuit");
                hasQuit = true;
                Console.WriteLine("[Application] quit");
            }
        }

        private static void DestroyTree(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour b && b.awoken) Send(b, "OnDestroy");
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        internal static void Activate(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Behaviour b)) continue;
                if (nowActive) Activate(b);
                else if (b.enabled && b.awoken) Send(b, "OnDisable");
            }
            if (!nowActive) routines.RemoveAll(r => r.owner.gameObject == go);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        private static void Step(Routine r)
        {
            r.steppedFrame = frameCount;
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.resumeAt = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            methods[(type, name, parameters)] = found;
            return found;
        }

        /// <summary>Sends an engine message to a script, if it has the method; an exception is logged.</summary>
        internal static void Send(Behaviour target, string message, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), message, args.Length);
            if (m == null) return;
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
