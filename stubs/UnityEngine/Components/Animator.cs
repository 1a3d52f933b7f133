// Stands in for the Unity engine: Animator, keeping the parameters it is given (no animation runs).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameters { get; private set; } = new Dictionary<string, object>();
        internal override void OnCopied() { base.OnCopied(); parameters = new Dictionary<string, object>(parameters); }
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
    }
}
