// Stands in for the Unity engine: Transform (the object tree, Find by path, positions) and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    // Positions add up along the tree (no rotation or scale applied): nothing is drawn.
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public Transform parent { get => _parent; set => SetParent(value, true); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, _parent)) return;
            GameObject go = gameObject;
            bool was = go.Live;
            Vector3 pos = position;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = pos;
            if (p != null && !p.gameObject.inScene && go.inScene) Engine.ToAsset(go);
            Engine.LiveChanged(go, was);
        }
        internal void SetParentRaw(Transform p) { _parent = p; p.children.Add(this); }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();

        /// <summary>A child by name or path "A/B". With Engine.BlankComponents, a scene object has the child the code looks for: a blank one is added.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform found = t.children.Find(c => !c.destroyed && c.name == part);
                if (found == null)
                {
                    if (!Engine.BlankComponents || !gameObject.inScene) return null;
                    found = new GameObject(part).transform;
                    found.SetParent(t, false);
                }
                t = found;
            }
            return t;
        }

        /// <summary>
        /// A root always reports 0, and SetSiblingIndex ignores it, whereas Unity orders root
        /// objects within the scene.
        /// </summary>
        public int GetSiblingIndex() => _parent == null ? 0 : _parent.children.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            if (_parent == null) return;
            var list = _parent.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        /// <summary>
        /// Adds v unrotated, whereas Unity's Translate(v) moves along the object's own rotated
        /// axes.
        /// </summary>
        public void Translate(Vector3 v) => localPosition += v;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        /// <summary>
        /// Just localPosition's x and y, ignoring the anchors, unlike Unity, which measures it from
        /// the anchor reference point.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
        public Vector2 offsetMin
        {
            get => anchoredPosition - Scale(sizeDelta, pivot);
            set { Vector2 d = value - offsetMin; sizeDelta -= d; anchoredPosition += Scale(d, Vector2.one - pivot); }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Scale(sizeDelta, Vector2.one - pivot);
            set { Vector2 d = value - offsetMax; sizeDelta += d; anchoredPosition += Scale(d, pivot); }
        }
        /// <summary>
        /// Uses sizeDelta alone: pivot (0.5, 0.5) and sizeDelta (100, 100) give (-50, -50, 100,
        /// 100). Unity also adds the parent's size times the anchor spread.
        /// </summary>
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
        static Vector2 Scale(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
    }
}
