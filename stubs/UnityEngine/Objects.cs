// Stand-in for the Unity engine (UnityEngine): objects, the hierarchy, components and scripts.
// Destroyed objects compare equal to null; activation drives Awake/OnEnable/OnDisable as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Models engine objects as plain C# instances that carry a destroyed flag. A GameObject owns
    /// its component list and a Transform that links it into a parent and child tree, and top-level
    /// objects are listed as roots on EngineDriver. Setting activeSelf, a behaviour's enabled flag
    /// or a parent, or adding a script, calls EngineDriver.Refresh, which sends the lifecycle
    /// messages, while invokes and coroutines are queued on EngineDriver and run by its frames.
    /// </summary>
    public class Object
    {
        [SerializeField] string m_Name = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object ? this == (Object)other : (other == null && IsNull(this)); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj, float t = 0f)
        {
            EngineDriver.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.keptOnLoad = true;
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent);
        }

        public static Object FindObjectOfType(Type type)
        {
            return EngineDriver.AllObjects().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components).FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineDriver.AllObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            // No Awake or OnEnable is sent to the new instance, unlike Unity's CreateInstance.
            return new T { name = typeof(T).Name };
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool m_Active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            // Of the given types only RectTransform is used, to choose the transform; Unity also
            // adds every other listed component, which this stub ignores.
            bool rect = types.Contains(typeof(RectTransform));
            transform = (Transform)AttachComponent(rect ? typeof(RectTransform) : typeof(Transform));
            EngineDriver.roots.Add(this);
        }

        // A copy made by Instantiate: no root entry and no messages until it is placed.
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            transform = (Transform)AttachComponent(rect ? typeof(RectTransform) : typeof(Transform));
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get { return m_Active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active
        {
            get { return activeInHierarchy; }
        }

        internal void SetActiveRaw(bool value)
        {
            m_Active = value;
        }

        public void SetActive(bool value)
        {
            if (m_Active == value)
            {
                return;
            }
            m_Active = value;
            EngineDriver.Refresh(this);
        }

        internal Component AttachComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.attachedTo = this;
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = AttachComponent(type);
            Cloner.InitSerializedArrays(c);
            if (c is MonoBehaviour)
            {
                EngineDriver.behaviours.Add((MonoBehaviour)c);
            }
            EngineDriver.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            list.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
            foreach (Transform child in go.transform.children.ToArray())
            {
                Collect(child.gameObject, includeInactive, list);
            }
        }
    }

    public class Component : Object
    {
        internal GameObject attachedTo;

        public GameObject gameObject { get { return attachedTo; } }
        public Transform transform { get { return attachedTo.transform; } }

        public override string name
        {
            get { return attachedTo.name; }
            set { attachedTo.name = value; }
        }

        public T GetComponent<T>() { return attachedTo.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return attachedTo.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_Parent;
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // Positions compose by addition: a parent moves its children, its rotation and scale do not.
        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        internal void Link(Transform newParent)
        {
            m_Parent = newParent;
            newParent.children.Add(this);
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            if (m_Parent != null)
            {
                m_Parent.children.Remove(this);
            }
            else
            {
                EngineDriver.roots.Remove(gameObject);
            }
            m_Parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else if (!gameObject.destroyed)
            {
                EngineDriver.roots.Add(gameObject);
            }
            // Only the world position is kept; Unity's SetParent with worldPositionStays also
            // keeps world rotation and scale, which here stay local and so change in world terms.
            if (worldPositionStays)
            {
                position = world;
            }
            EngineDriver.Refresh(gameObject);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part && !c.gameObject.destroyed);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }
    }

    public sealed class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                EngineDriver.Refresh(gameObject);
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool live;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            EngineDriver.invokes.Add(new EngineDriver.PendingInvoke { owner = this, method = methodName, due = Time.time + time });
        }

        public void CancelInvoke(string methodName)
        {
            EngineDriver.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            EngineDriver.coroutines.Add(co);
            // The routine runs to its first yield at once; on an object inactive in the hierarchy
            // it ends without running, whereas Unity refuses to start it and logs an error.
            EngineDriver.Step(co);
            return co;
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

    public sealed class WaitForEndOfFrame
    {
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal float resumeAt;
        internal int resumeFrame;
        internal bool atEndOfFrame;
    }
}
