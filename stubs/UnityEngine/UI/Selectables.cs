// Stands in for the Unity engine (UI): Selectable, Button, Toggle, Slider and InputField, holding their values and events.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        // The button's own Image, as Unity gives targetGraphic as an Image.
        public Image image { get => targetGraphic as Image ?? (Image)(targetGraphic = GetComponent<Image>()); set => targetGraphic = value; }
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
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        internal override void OnCopied() { base.OnCopied(); onValueChanged = (SliderEvent)onValueChanged.Copied(); }
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        float v;
        public float value
        {
            get => v;
            set { float c = Mathf.Clamp(value, minValue, maxValue); if (c == v) return; v = c; onValueChanged.Invoke(c); }
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        internal override void OnCopied() { base.OnCopied(); onValueChanged = (OnChangeEvent)onValueChanged.Copied(); onEndEdit = (SubmitEvent)onEndEdit.Copied(); }
        public ContentType contentType { get; set; }
        string t = "";
        public string text
        {
            get => t;
            set { value ??= ""; if (t == value) return; t = value; onValueChanged.Invoke(value); }
        }
    }
}
