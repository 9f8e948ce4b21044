// Stand-in for the Unity engine: UnityEngine.UI (Text, Image, Button, InputField, Outline),
// UnityEngine.Events (UnityEvent) and UnityEngine.EventSystems (EventTrigger).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public enum EventTriggerType { PointerEnter = 0, PointerExit = 1 }

    /// <summary>Calls what the scene wired to pointer events on this object.</summary>
    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        /// <summary>
        /// This stub only stores the entries. Unity's EventTrigger also receives pointer events
        /// itself and invokes the matching callbacks.
        /// </summary>
        public List<Entry> triggers = new List<Entry>();
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        static readonly Material defaultMaterial = new Material { name = "Default UI Material" };

        public Color color = Color.white;
        public bool raycastTarget = true;
        [SerializeField] Material m_Material;

        /// <summary>The assigned material, else the default one that every unassigned graphic shares.</summary>
        public Material material { get { return m_Material ?? defaultMaterial; } set { m_Material = value; } }
    }

    public class Text : Graphic
    {
        public string text = "";

        internal override string Describe() { return "\"" + text + "\""; }
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        internal override string Describe() { return sprite == null ? null : "[sprite " + sprite.name + "]"; }
    }

    /// <summary>
    /// Empty here. Unity's Outline carries an effect colour and distance and redraws the graphic's
    /// mesh; none of that is modelled.
    /// </summary>
    public class Outline : Behaviour { }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override string Describe() { return "[button]"; }
    }

    public class InputField : Behaviour
    {
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] string m_Text = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();

        /// <summary>Setting a new text fires onValueChanged.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? "";
                if (m_Text == value) return;
                m_Text = value;
                onValueChanged.Invoke(value);
            }
        }

        internal override string Describe() { return "[input \"" + m_Text + "\"]"; }
    }
}
