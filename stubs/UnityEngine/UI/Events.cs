// Stands in for the Unity engine (UI): UnityEngine.Events, UnityAction and UnityEvent that hold and invoke their listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        // A copy for an instantiated clone: the persistent listeners only, as Unity drops the runtime ones.
        internal UnityEventBase Copied() { var e = (UnityEventBase)MemberwiseClone(); e.Renew(); return e; }
        internal abstract void Renew();
    }

    // persistent: the listeners a scene wires (the host fills them; a clone keeps them); AddListener adds runtime ones.
    public class UnityEvent : UnityEventBase
    {
        public List<UnityAction> persistent { get; private set; } = new List<UnityAction>();
        List<UnityAction> calls = new List<UnityAction>();
        internal override void Renew() { persistent = new List<UnityAction>(persistent); calls = new List<UnityAction>(); }
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var call in persistent.ToArray()) call(); foreach (var call in calls.ToArray()) call(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public List<UnityAction<T0>> persistent { get; private set; } = new List<UnityAction<T0>>();
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        internal override void Renew() { persistent = new List<UnityAction<T0>>(persistent); calls = new List<UnityAction<T0>>(); }
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var call in persistent.ToArray()) call(arg0); foreach (var call in calls.ToArray()) call(arg0); }
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public List<UnityAction<T0, T1>> persistent { get; private set; } = new List<UnityAction<T0, T1>>();
        List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();
        internal override void Renew() { persistent = new List<UnityAction<T0, T1>>(persistent); calls = new List<UnityAction<T0, T1>>(); }
        public void AddListener(UnityAction<T0, T1> call) => calls.Add(call);
        public void Invoke(T0 arg0, T1 arg1) { foreach (var call in persistent.ToArray()) call(arg0, arg1); foreach (var call in calls.ToArray()) call(arg0, arg1); }
    }
}
