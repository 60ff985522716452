// Stand-in for the Unity engine (a plain one: nothing is drawn).
// PlayerLoop: the frame loop that the host drives, as Unity's player does. It keeps the scene's root objects
// and the scripts, and runs, each frame: Start (before a script's first Update), Update, invokes, coroutines,
// LateUpdate, end-of-frame coroutines, then the destroys asked for during the frame (OnDisable, OnDestroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string methodName;
            public float at;
            public float repeatRate;
        }

        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<Object> s_Destroys = new List<Object>();
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        static double s_LastFrameAt = -1;

        /// <summary>Set by Application.Quit: the host should stop running frames.</summary>
        public static bool quitRequested { get; internal set; }

        /// <summary>The scene's root objects (no parent), in creation order.</summary>
        public static IList<GameObject> rootObjects
        {
            get { return s_Roots.AsReadOnly(); }
        }

        /// <summary>
        /// The Stopwatch behind this starts when PlayerLoop's static fields are initialised, not
        /// when the process starts as with Unity's Time.realtimeSinceStartup.
        /// </summary>
        internal static float realtimeSinceStartup
        {
            get { return (float)s_Clock.Elapsed.TotalSeconds; }
        }

        /// <summary>Runs one frame. Its deltaTime is 1/Time.captureFramerate when that is set, otherwise the real time
        /// since the previous frame (at most Time.maximumDeltaTime).</summary>
        public static void Frame()
        {
            double now = s_Clock.Elapsed.TotalSeconds;
            float dt;
            if (Time.captureFramerate > 0)
                dt = 1f / Time.captureFramerate;
            else if (s_LastFrameAt < 0)
                dt = 1f / FrameRate();
            else
                dt = Math.Min((float)(now - s_LastFrameAt), Time.maximumDeltaTime);
            Frame(dt);
        }

        /// <summary>Runs one frame that lasts deltaTime seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float deltaTime)
        {
            s_LastFrameAt = s_Clock.Elapsed.TotalSeconds;
            Time.Advance(deltaTime);

            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Live && !mb.m_Started && !mb.m_Destroyed)
                {
                    mb.m_Started = true;
                    object r = Messages.Call(mb, "Start");
                    if (r is IEnumerator && mb.m_Live)
                        StartCoroutine(mb, (IEnumerator)r, "Start");
                }
            }
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Live && mb.m_Started && !mb.m_Destroyed)
                    Messages.Call(mb, "Update");
            }
            RunInvokes();
            RunCoroutines(false);
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Live && mb.m_Started && !mb.m_Destroyed)
                    Messages.Call(mb, "LateUpdate");
            }
            RunCoroutines(true);
            RunDestroys();
        }

        /// <summary>Runs count frames at Application.targetFrameRate: each frame waits out the rest of its time slot,
        /// unless Time.captureFramerate is set (then the frames run back to back, each 1/captureFramerate long).</summary>
        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                if (Time.captureFramerate <= 0 && s_LastFrameAt >= 0)
                {
                    double wait = s_LastFrameAt + 1.0 / FrameRate() - s_Clock.Elapsed.TotalSeconds;
                    if (wait > 0)
                        Thread.Sleep(TimeSpan.FromSeconds(wait));
                }
                Frame();
            }
        }

        static int FrameRate()
        {
            return Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
        }

        // ---- the scene ----

        internal static void AddRoot(GameObject go)
        {
            if (!s_Roots.Contains(go))
                s_Roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            s_Roots.Remove(go);
        }

        /// <summary>GameObject.Find: an active object by name, or by path ("Root/Child", "/Root/Child") from a root.</summary>
        internal static GameObject Find(string name)
        {
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in s_Roots.ToArray())
                {
                    if (root.name != rootName)
                        continue;
                    Transform t = slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
                    if ((object)t != null && t.gameObject.activeInHierarchy)
                        return t.gameObject;
                }
                if (name.StartsWith("/"))
                    return null;
            }
            foreach (GameObject root in s_Roots.ToArray())
            {
                GameObject found = FindByName(root, name);
                if ((object)found != null)
                    return found;
            }
            return null;
        }

        static GameObject FindByName(GameObject go, string name)
        {
            if (!go.activeInHierarchy)
                return null;
            if (go.name == name)
                return go;
            foreach (Transform child in go.transform.m_Children)
            {
                GameObject found = FindByName(child.m_GameObject, name);
                if ((object)found != null)
                    return found;
            }
            return null;
        }

        // ---- scripts: creation and activation ----

        internal static void OnComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb == null || c.m_GameObject.m_IsAsset)
                return;
            s_Behaviours.Add(mb);
            Refresh(mb);
        }

        /// <summary>Brings a finished copy (built as an asset, Instantiate) into the scene: its scripts wake up.</summary>
        internal static void EnterScene(GameObject root)
        {
            Register(root);
            AddRoot(root);
            RefreshHierarchy(root);
        }

        static void Register(GameObject go)
        {
            go.m_IsAsset = false;
            foreach (Component c in go.m_Components)
            {
                if (c is MonoBehaviour)
                    s_Behaviours.Add((MonoBehaviour)c);
            }
            foreach (Transform child in go.transform.m_Children)
                Register(child.m_GameObject);
        }

        internal static void RefreshState(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if ((object)mb != null)
                Refresh(mb);
        }

        /// <summary>After SetActive or SetParent: every script below go catches up with its object's state.</summary>
        internal static void RefreshHierarchy(GameObject go)
        {
            if (go.m_IsAsset || go.m_Destroyed)
                return;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null)
                    Refresh(mb);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                if ((object)child.m_Parent == (object)go.transform)
                    RefreshHierarchy(child.m_GameObject);
            }
        }

        /// <summary>Awake on the first activation, then OnEnable / OnDisable as enabled and activeInHierarchy change.</summary>
        static void Refresh(MonoBehaviour mb)
        {
            GameObject go = mb.m_GameObject;
            if (mb.m_Destroyed || (object)go == null || go.m_IsAsset)
                return;
            bool active = go.activeInHierarchy;
            if (active && !mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Call(mb, "Awake");
                if (mb.m_Destroyed)
                    return;
                active = go.activeInHierarchy;
            }
            bool live = active && mb.enabled && mb.m_Awoken;
            if (live && !mb.m_Live)
            {
                mb.m_Live = true;
                Messages.Call(mb, "OnEnable");
            }
            else if (!live && mb.m_Live)
            {
                mb.m_Live = false;
                Messages.Call(mb, "OnDisable");
            }
            if (!active)
                StopCoroutines(mb, null);
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed)
                return;
            s_Destroys.Add(obj);
        }

        static void RunDestroys()
        {
            Object[] due = s_Destroys.ToArray();
            s_Destroys.Clear();
            foreach (Object obj in due)
                DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed)
                return;
            if (obj is GameObject)
            {
                DestroyGameObject((GameObject)obj);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy its GameObject instead.");
            }
            else if (obj is Component)
            {
                Component c = (Component)obj;
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null)
                    Unload(mb);
                if ((object)c.m_GameObject != null)
                    c.m_GameObject.RemoveComponent(c);
                c.m_Destroyed = true;
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        static void DestroyGameObject(GameObject go)
        {
            List<GameObject> tree = new List<GameObject>();
            Collect(go, tree);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.m_Live && !mb.m_Destroyed)
                    {
                        mb.m_Live = false;
                        Messages.Call(mb, "OnDisable");
                    }
                }
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && !mb.m_Destroyed)
                        Unload(mb);
                    c.m_Destroyed = true;
                }
                g.m_Destroyed = true;
            }
            Transform parent = go.transform.m_Parent;
            if ((object)parent != null)
                parent.m_Children.Remove(go.transform);
            else
                s_Roots.Remove(go);
            go.transform.m_Parent = null;
        }

        static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.m_Children)
                Collect(child.m_GameObject, tree);
        }

        /// <summary>A script goes: OnDisable, OnDestroy (if it was awake), its invokes and coroutines end.</summary>
        static void Unload(MonoBehaviour mb)
        {
            if (mb.m_Live)
            {
                mb.m_Live = false;
                Messages.Call(mb, "OnDisable");
            }
            if (mb.m_Awoken)
                Messages.Call(mb, "OnDestroy");
            mb.m_Destroyed = true;
            s_Behaviours.Remove(mb);
            CancelInvoke(mb, null);
            StopCoroutines(mb, null);
        }

        // ---- invokes ----

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            Invocation inv = new Invocation();
            inv.owner = owner;
            inv.methodName = methodName;
            inv.at = Time.time + time;
            inv.repeatRate = repeatRate;
            s_Invokes.Add(inv);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string methodName)
        {
            s_Invokes.RemoveAll(i => (object)i.owner == (object)owner && (methodName == null || i.methodName == methodName));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string methodName)
        {
            return s_Invokes.Exists(i => (object)i.owner == (object)owner && i.methodName == methodName);
        }

        static void RunInvokes()
        {
            foreach (Invocation inv in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(inv) || Time.time < inv.at)
                    continue;
                if (inv.repeatRate > 0f)
                    inv.at += inv.repeatRate;
                else
                    s_Invokes.Remove(inv);
                if (!inv.owner.m_Destroyed && !Messages.Has(inv.owner, inv.methodName))
                    Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.methodName + " couldn't be called.");
                else if (!inv.owner.m_Destroyed)
                    Messages.Call(inv.owner, inv.methodName);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            GameObject go = owner.m_GameObject;
            if (owner.m_Destroyed || (object)go == null || go.m_IsAsset || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (go == null ? "" : go.name) + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine, methodName);
            s_Coroutines.Add(c);
            c.Step();
            if (c.done)
                s_Coroutines.Remove(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if ((object)c.owner == (object)owner && (match == null || match(c)))
                {
                    c.done = true;
                    s_Coroutines.Remove(c);
                }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.owner.m_Destroyed)
                    c.done = true;
                if (c.Ready(endOfFrame))
                    c.Step();
                if (c.done)
                    s_Coroutines.Remove(c);
            }
        }
    }
}
