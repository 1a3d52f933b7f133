// Stands in for the Unity engine (UI): Selectable, Button, Toggle, Slider and InputField, holding their values and events.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        // The Image beside it, Unity's usual target graphic.
        public Image image => GetComponent<Image>();
        public virtual void Select() { }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        internal override void OnCopied() { base.OnCopied(); onClick = (ButtonClickedEvent)onClick.Copied(); }
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        internal override void OnCopied() { base.OnCopied(); onValueChanged = (ToggleEvent)onValueChanged.Copied(); }
        bool on = true;
        public bool isOn
        {
            get => on;
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
    }

    public class Slider : Selectable
    {
        float v;
        /// <summary>
        /// Clamped to 0..1 with no event, whereas Unity clamps to minValue..maxValue and invokes
        /// onValueChanged.
        /// </summary>
        public float value { get => v; set => v = Mathf.Clamp01(value); }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        internal override void OnCopied() { base.OnCopied(); onValueChanged = (OnChangeEvent)onValueChanged.Copied(); }
        public ContentType contentType { get; set; }
        string t = "";
        public string text
        {
            get => t;
            // Stored as given whatever contentType is, whereas Unity drops characters its content
            // type forbids.
            set { value ??= ""; if (t == value) return; t = value; onValueChanged.Invoke(value); }
        }
    }
}
