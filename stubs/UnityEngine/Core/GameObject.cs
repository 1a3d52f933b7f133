// Stands in for the Unity engine: GameObject with its components, active state, tag and Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool inScene;
        internal bool keep;
        string _name;
        readonly Transform _transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool scene)
        {
            _name = name;
            inScene = scene;
            // Every object gets a RectTransform here, so GetComponent<RectTransform>() finds one;
            // in Unity a plain object has only a Transform.
            _transform = new RectTransform();
            _transform.Attach(this);
            components.Add(_transform);
            if (scene) Engine.objects.Add(this);
        }

        public override string name { get => _name; set => _name = value; }
        /// <summary>
        /// Any tag string is accepted here, and the tag finds give null or empty for an unused tag;
        /// Unity throws on a tag not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform => _transform;
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy);
        internal bool Live => inScene && !destroyed && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = Live;
            activeSelfValue = value;
            Engine.LiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return _transform;
            // [RequireComponent] is not followed here; Unity adds the required components too.
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            if (Live) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return Engine.Blank(this, type);
        }
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject g in Engine.Tree(this, false))
                foreach (Component c in g.components) if (!c.destroyed && c is T t) return t;
            return (T)(object)Engine.Blank(this, typeof(T));
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (GameObject g in Engine.Tree(this, includeInactive))
                foreach (Component c in g.components) if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        /// <summary>By name, or by path "A/B" ("/A" for a root), among the live active objects.</summary>
        public static GameObject Find(string name) => Engine.Find(name);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Engine.objects) if (g.Live && g.tag == tag) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(g => g.Live && g.tag == tag).ToArray();
    }
}
