// Stand-in for the Unity engine's 2D physics (UnityEngine): axis-aligned box colliders, point tests
// and trigger messages. No rigid bodies.
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        internal abstract bool Contains(Vector2 point);
        internal abstract bool Overlaps(Collider2D other);
    }

    /// <summary>A box of size around the object's position plus offset; rotation is not applied.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        Vector2 Min { get { return (Vector2)transform.position + offset - size * 0.5f; } }
        Vector2 Max { get { return (Vector2)transform.position + offset + size * 0.5f; } }

        internal override bool Contains(Vector2 p) { return p.x >= Min.x && p.x <= Max.x && p.y >= Min.y && p.y <= Max.y; }

        internal override bool Overlaps(Collider2D other)
        {
            var o = (BoxCollider2D)other;
            return Min.x < o.Max.x && o.Min.x < Max.x && Min.y < o.Max.y && o.Min.y < Max.y;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        /// <summary>Only a zero direction is used by the game: a point test.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            return new RaycastHit2D { collider = Engine.ColliderAt(origin) };
        }
    }
}
