// Stand-in for the Unity engine's UI (namespaces UnityEngine.UI and UnityEngine.Events): plain
// holders of what the game's panels show; a Button runs its listeners when the host presses it.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>
    /// This stub has only AddListener and Invoke, unlike Unity's UnityEvent, which also has
    /// RemoveListener and RemoveAllListeners.
    /// </summary>
    public class UnityEvent
    {
        private readonly List<UnityAction> m_Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_Listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_Listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    /// <summary>
    /// This stub has no interactable flag, unlike Unity's Button, which ignores clicks while
    /// interactable is false.
    /// </summary>
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } }

        internal override Component Clone()
        {
            Button clone = (Button)base.Clone();
            clone.m_OnClick = new ButtonClickedEvent();
            return clone;
        }
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class CanvasScaler : Behaviour
    {
        public float referencePixelsPerUnit = 100f;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }

    public class ScrollRect : Behaviour
    {
        public Scrollbar verticalScrollbar;
    }
}
