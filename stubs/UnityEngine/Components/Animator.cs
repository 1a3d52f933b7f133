// Stands in for the Unity engine: Animator, keeping the parameters and states it is given (no animation runs).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameters { get; private set; } = new Dictionary<string, object>();
        internal override void OnCopied() { base.OnCopied(); parameters = new Dictionary<string, object>(parameters); }
        public float speed { get; set; } = 1f;
        public string playing { get; private set; }

        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters.Remove(name);
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void Play(string stateName) => playing = stateName;
    }
}
