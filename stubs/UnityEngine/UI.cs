// Stand-in for the Unity engine's UI, events and event system (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems); UnityEngine.Networking and UnityEngine.Assertions are only imported.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        void OnEnable()
        {
            current = this;
        }

        // The stand-in knows no layout: the host says whether a screen is under the pointer.
        public bool IsPointerOverGameObject(int pointerId = -1)
        {
            return EngineDriver.PointerOverUI;
        }
    }
}

namespace UnityEngine.Networking
{
    // Only imported by the scripts.
}

namespace UnityEngine.Assertions
{
    // Only imported by the scripts.
}
