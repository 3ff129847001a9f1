// Stand-in for the Unity engine (not Unity): 2D boxes, bodies, the point raycast and the camera.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A box of the size the host sets, around its transform's position.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        public bool isTrigger { get; set; }

        public bool IsTouching(Collider2D collider)
        {
            return Live() && collider.Live()
                && Math.Abs(transform.position.x - collider.transform.position.x) < (size.x + collider.size.x) / 2
                && Math.Abs(transform.position.y - collider.transform.position.y) < (size.y + collider.size.y) / 2;
        }

        internal bool Holds(Vector2 point)
        {
            return Live()
                && Math.Abs(transform.position.x - point.x) <= size.x / 2
                && Math.Abs(transform.position.y - point.y) <= size.y / 2;
        }

        bool Live()
        {
            return enabled && gameObject.activeSelf && PlayerLoop.objects.Contains(gameObject);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>With a zero direction: the collider that holds the point, the newest object first.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return new RaycastHit2D { collider = PlayerLoop.Components<Collider2D>().LastOrDefault(c => c.Holds(origin)) };
        }
    }

    /// <summary>Screen units are world units.</summary>
    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
