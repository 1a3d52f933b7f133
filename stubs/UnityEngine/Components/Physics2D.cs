// Stands in for the Unity engine: the 2D colliders and DistanceJoint2D, holding their shapes (no physics runs).
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public virtual bool OverlapPoint(Vector2 point) => false;
    }

    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public class PolygonCollider2D : Collider2D { }

    public class DistanceJoint2D : Behaviour
    {
        public float distance { get; set; } = 1f;
    }
}
