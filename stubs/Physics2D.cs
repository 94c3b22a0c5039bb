// Stand-in for the Unity engine, not the engine: 2D boxes, raycasts from a point, and trigger
// messages.
using System;

namespace UnityEngine
{
    /// <summary>A box of the given size centred on its object's position.</summary>
    public class Collider2D : Behaviour
    {
        public float width = 1, height = 1;
        public bool isTrigger;

        internal bool Overlaps(Collider2D other) =>
            Math.Abs(transform.position.x - other.transform.position.x) < (width + other.width) / 2
            && Math.Abs(transform.position.y - other.transform.position.y) < (height + other.height) / 2;
    }

    public struct RaycastHit2D
    {
        public Transform transform;

        public static implicit operator bool(RaycastHit2D hit) => hit.transform != null;
    }

    public static class Physics2D
    {
        /// <summary>Hits the first collider of the scene that holds the origin point.</summary>
        public static RaycastHit2D Raycast(Vector3 origin, Vector3 direction) => new RaycastHit2D
        {
            transform = EngineHost.Components<Collider2D>()
                .Find(c => EngineHost.Inside(c.transform, c.width, c.height, origin))?.transform,
        };
    }
}
