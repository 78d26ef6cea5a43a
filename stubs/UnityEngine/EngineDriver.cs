// Part of the Unity engine stand-in, and not Unity API: the handle a host or a test drives the engine with.
// It runs frames with time, passes mouse and key input, sends application messages and loads scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the engine's global state (root objects, scripts, pending invokes, coroutines and
    /// timed destroys) and advances it one fixed-length frame at a time. Each Frame runs Start for
    /// scripts that have just gone live, then Update, due invokes, waiting coroutines, visibility
    /// messages, end-of-frame coroutines, due destroys and any requested scene load, and then ends
    /// the frame's input. Scripts get messages by reflection through Send, which caches each lookup
    /// by type and name and logs a script's exception so the frame goes on. Refresh sends Awake,
    /// OnEnable and OnDisable as activation changes, destruction sends OnDisable and OnDestroy, and
    /// Reset clears everything without messages.
    /// </summary>
    public static class EngineDriver
    {
        internal class PendingInvoke
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        internal static string activeScene = "";

        public static float FrameTime { get; set; } = 1f / 30f;
        public static int ExceptionCount { get; internal set; }
        public static TextWriter LogWriter { get; set; }
        public static Vector3 MousePosition { get; set; }

        // What EventSystem.IsPointerOverGameObject answers: set by the host per tap.
        public static bool PointerOverUI { get; set; }

        public static IEnumerable<GameObject> Roots { get { return roots.Where(r => !r.destroyed).ToList(); } }

        internal static IEnumerable<GameObject> AllObjects()
        {
            return Roots.SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject);
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject root in roots.Where(r => !r.keptOnLoad).ToList())
            {
                DestroyNow(root, true);
            }
            activeScene = name;
            scenes[name]();
        }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        // A fresh start, as a new process would have: everything goes without messages.
        public static void Reset()
        {
            foreach (GameObject root in roots.ToList())
            {
                DestroyNow(root, false);
            }
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            pendingScene = null;
            activeScene = "";
            Time.time = 0f;
            Time.frameCount = 0;
            Input.Clear();
            ExceptionCount = 0;
            PlayerPrefs.Reload();
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            Time.frameCount++;
            foreach (MonoBehaviour mb in behaviours.ToList().Where(b => b.live && !b.started))
            {
                mb.started = true;
                Send(mb, "Start");
            }
            // Only Update is sent each frame; Unity also sends FixedUpdate and LateUpdate, which
            // no script receives here.
            SendAll("Update");
            foreach (PendingInvoke invoke in invokes.Where(i => i.due <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner != null)
                {
                    Send(invoke.owner, invoke.method);
                }
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Coroutine co in coroutines.Where(c => !c.atEndOfFrame).ToList())
            {
                if (co.resumeFrame <= Time.frameCount && co.resumeAt <= Time.time + 1e-4f)
                {
                    Step(co);
                }
            }
            // Nothing is drawn, but a renderer that shows gets OnBecameVisible once, until it is hidden again.
            foreach (Renderer r in AllObjects().SelectMany(go => go.components).OfType<Renderer>().ToList())
            {
                bool shows = r.isActiveAndEnabled;
                if (shows && !r.visible)
                {
                    SendTo(r.gameObject, "OnBecameVisible");
                }
                r.visible = shows;
            }
            foreach (Coroutine co in coroutines.Where(c => c.atEndOfFrame).ToList())
            {
                Step(co);
            }
            foreach (var entry in destroys.Where(d => d.Value <= Time.time + 1e-4f).ToList())
            {
                destroys.Remove(entry);
                DestroyNow(entry.Key, true);
            }
            if (pendingScene != null)
            {
                LoadScene(pendingScene);
            }
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-4f)
            {
                Frame();
            }
        }

        public static bool MouseDown(GameObject go)
        {
            Collider2D collider = go.GetComponent<Collider2D>();
            if (!go.activeInHierarchy || collider == null || !collider.enabled)
            {
                return false;
            }
            Input.Mouse(0, true);
            return SendTo(go, "OnMouseDown");
        }

        public static bool MouseDrag(GameObject go)
        {
            return go.activeInHierarchy && SendTo(go, "OnMouseDrag");
        }

        public static bool MouseUp(GameObject go)
        {
            Input.Mouse(0, false);
            return go.activeInHierarchy && SendTo(go, "OnMouseUp");
        }

        public static void KeyDown(string key)
        {
            Input.Key(key, true);
        }

        public static void KeyUp(string key)
        {
            Input.Key(key, false);
        }

        public static void SetAxis(string axis, float value)
        {
            Input.axes[axis] = value;
        }

        public static void Pause(bool paused)
        {
            SendAll("OnApplicationPause", paused);
        }

        public static void Quit()
        {
            SendAll("OnApplicationQuit");
            foreach (GameObject root in roots.ToList())
            {
                DestroyNow(root, true);
            }
        }

        static void SendAll(string message, params object[] args)
        {
            bool update = message == "Update";
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.live && (mb.started || !update))
                {
                    Send(mb, message, args);
                }
            }
        }

        static bool SendTo(GameObject go, string message)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(b => b.isActiveAndEnabled).ToList())
            {
                Send(mb, message);
            }
            return true;
        }

        // A message is found by name on the most derived type that declares one, private or not.
        static MethodInfo FindMessage(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == name);
                }
                messages[key] = method;
            }
            return method;
        }

        // A script's exception is logged and the frame goes on, as in Unity.
        internal static void Send(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo method = FindMessage(mb.GetType(), name);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(mb, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        // Brings the scripts of go and its children in line with whether they are active.
        internal static void Refresh(GameObject go)
        {
            if (go.destroyed || !roots.Contains(go.transform.root.gameObject))
            {
                return;
            }
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed)
                {
                    continue;
                }
                if (go.activeInHierarchy && !mb.awoken)
                {
                    mb.awoken = true;
                    Send(mb, "Awake");
                }
                if (mb.isActiveAndEnabled && !mb.live)
                {
                    mb.live = true;
                    Send(mb, "OnEnable");
                }
                else if (!mb.isActiveAndEnabled && mb.live)
                {
                    mb.live = false;
                    Send(mb, "OnDisable");
                }
                if (!go.activeInHierarchy)
                {
                    coroutines.Where(c => c.owner == mb).ToList().ForEach(c => c.done = true);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Refresh(child.gameObject);
                }
            }
        }

        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour)
            {
                Refresh(c.gameObject);
            }
        }

        internal static void Step(Coroutine co)
        {
            co.atEndOfFrame = false;
            bool more = false;
            if (!co.done && co.owner != null && co.owner.gameObject.activeInHierarchy)
            {
                try
                {
                    more = co.routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            if (!more)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }
            object current = co.routine.Current;
            co.resumeFrame = Time.frameCount + 1;
            co.resumeAt = 0f;
            // Only WaitForSeconds and WaitForEndOfFrame are recognised; any other yielded value,
            // including a nested Coroutine or IEnumerator, waits just one frame, whereas Unity
            // waits for a nested routine to finish.
            if (current is WaitForSeconds)
            {
                co.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
            }
            co.atEndOfFrame = current is WaitForEndOfFrame;
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null))
            {
                destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        static void DestroyNow(Object obj, bool withMessages)
        {
            if (obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (!(c is Transform))
                {
                    DestroyComponent(c, withMessages);
                    c.gameObject.components.Remove(c);
                }
                return;
            }
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
            roots.Remove(go);
            DestroyTree(go, withMessages);
        }

        static void DestroyTree(GameObject go, bool withMessages)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                DestroyTree(child.gameObject, withMessages);
            }
            foreach (Component c in go.components.ToList())
            {
                DestroyComponent(c, withMessages);
            }
            go.destroyed = true;
        }

        static void DestroyComponent(Component c, bool withMessages)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (withMessages && mb.live)
                {
                    Send(mb, "OnDisable");
                }
                if (withMessages && mb.awoken)
                {
                    Send(mb, "OnDestroy");
                }
                mb.live = false;
                behaviours.Remove(mb);
                invokes.RemoveAll(i => i.owner == mb);
                coroutines.Where(co => co.owner == mb).ToList().ForEach(co => co.done = true);
            }
            c.destroyed = true;
        }
    }
}
