// Stand-in for Unity's 2D physics: point and ray tests over the enabled colliders of active objects, and trigger enter.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>What a ray hit; true when it hit something, as in Unity.</summary>
    public struct RaycastHit2D
    {
        private Collider2D hitCollider;

        internal RaycastHit2D(Collider2D hitCollider)
        {
            this.hitCollider = hitCollider;
        }

        public Collider2D collider { get { return hitCollider; } }

        public Transform transform { get { return hitCollider != null ? hitCollider.transform : null; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit.hitCollider != null; }
    }

    /// <summary>An axis-aligned rectangle in world space, closed on every side (the stand-in's only shape).</summary>
    internal struct ColliderBox
    {
        public float minX;
        public float minY;
        public float maxX;
        public float maxY;

        public ColliderBox(float minX, float minY, float maxX, float maxY)
        {
            this.minX = minX;
            this.minY = minY;
            this.maxX = maxX;
            this.maxY = maxY;
        }

        public bool Contains(float x, float y) { return x >= minX && x <= maxX && y >= minY && y <= maxY; }

        public bool Overlaps(ColliderBox other)
        {
            return minX <= other.maxX && other.minX <= maxX && minY <= other.maxY && other.minY <= maxY;
        }

        public ColliderBox Intersection(ColliderBox other)
        {
            return new ColliderBox(Math.Max(minX, other.minX), Math.Max(minY, other.minY), Math.Min(maxX, other.maxX), Math.Min(maxY, other.maxY));
        }

        /// <summary>How far along the unit direction (dx, dy) the ray from (ox, oy) enters the box: 0 when it starts inside, -1 when it misses within maxDistance.</summary>
        public float RayEnter(float ox, float oy, float dx, float dy, float maxDistance)
        {
            if (Contains(ox, oy)) return 0f;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            if (!Slab(ox, dx, minX, maxX, ref enter, ref exit)) return -1f;
            if (!Slab(oy, dy, minY, maxY, ref enter, ref exit)) return -1f;
            if (exit < enter || exit < 0f) return -1f;
            float at = Math.Max(enter, 0f);
            return at <= maxDistance ? at : -1f;
        }

        static bool Slab(float o, float d, float min, float max, ref float enter, ref float exit)
        {
            if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            if (t1 > t2)
            {
                float t = t1;
                t1 = t2;
                t2 = t;
            }
            enter = Math.Max(enter, t1);
            exit = Math.Min(exit, t2);
            return true;
        }
    }

    /// <summary>A collider with no shape of its own; BoxCollider2D and TilemapCollider2D give the shapes.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        /// <summary>The world rectangle around the whole shape; false when it has no shape.</summary>
        internal virtual bool WorldBounds(out ColliderBox bounds)
        {
            bounds = default(ColliderBox);
            return false;
        }

        /// <summary>How many rectangles make up the shape.</summary>
        internal virtual int ShapeCount { get { return 0; } }

        /// <summary>The rectangles of the shape that touch the area.</summary>
        internal virtual void ShapesIn(ColliderBox area, List<ColliderBox> into) { }

        internal virtual bool OverlapPoint(float x, float y) { return false; }

        /// <summary>Distance along the unit direction at which the ray enters the shape (0 when it starts inside); -1 for a miss.</summary>
        internal virtual float RayEnter(float ox, float oy, float dx, float dy, float maxDistance) { return -1f; }

        internal bool OverlapsBox(ColliderBox box)
        {
            List<ColliderBox> shapes = new List<ColliderBox>();
            ShapesIn(box, shapes);
            foreach (ColliderBox s in shapes)
                if (s.Overlaps(box)) return true;
            return false;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override bool WorldBounds(out ColliderBox bounds)
        {
            Transform t = transform;
            Vector3 p = t.position, s = t.lossyScale;
            float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
            float hx = Math.Abs(size.x * s.x) / 2f, hy = Math.Abs(size.y * s.y) / 2f;
            bounds = new ColliderBox(cx - hx, cy - hy, cx + hx, cy + hy);
            return true;
        }

        internal override int ShapeCount { get { return 1; } }

        internal override void ShapesIn(ColliderBox area, List<ColliderBox> into)
        {
            ColliderBox b;
            if (WorldBounds(out b) && b.Overlaps(area)) into.Add(b);
        }

        internal override bool OverlapPoint(float x, float y)
        {
            ColliderBox b;
            return WorldBounds(out b) && b.Contains(x, y);
        }

        internal override float RayEnter(float ox, float oy, float dx, float dy, float maxDistance)
        {
            ColliderBox b;
            return WorldBounds(out b) ? b.RayEnter(ox, oy, dx, dy, maxDistance) : -1f;
        }
    }

    public static class Physics2D
    {
        /// <summary>Every layer but "Ignore Raycast" (layer 2), Unity's mask when none is given.</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            return Raycast(origin, direction, distance, DefaultRaycastLayers);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return Raycast(origin, direction, distance, layerMask, float.NegativeInfinity);
        }

        /// <summary>
        /// The nearest collider on the mask's layers, with a depth (its object's z) of at least
        /// minDepth, that the ray enters within the distance; one that holds the origin is hit at
        /// distance 0. A zero direction tests the origin only.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            bool pointOnly = length < 1e-5f;
            float dx = pointOnly ? 0f : direction.x / length, dy = pointOnly ? 0f : direction.y / length;
            float maxDistance = Math.Max(distance, 0f);
            Collider2D nearest = null;
            float nearestDistance = float.PositiveInfinity;
            foreach (Collider2D c in LiveColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.transform.position.z < minDepth) continue;
                float at;
                if (pointOnly) at = c.OverlapPoint(origin.x, origin.y) ? 0f : -1f;
                else at = c.RayEnter(origin.x, origin.y, dx, dy, maxDistance);
                if (at < 0f || at >= nearestDistance) continue;
                nearest = c;
                nearestDistance = at;
            }
            return new RaycastHit2D(nearest);
        }

        /// <summary>The enabled colliders of active scene objects, in scene order.</summary>
        internal static List<Collider2D> LiveColliders()
        {
            List<Collider2D> live = new List<Collider2D>();
            foreach (GameObject go in StandIn.SceneObjects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (c is Collider2D col && Live(col)) live.Add(col);
            }
            return live;
        }

        static bool Live(Collider2D c)
        {
            return !c.destroyed && !c.handedOut && c.enabled && c.go != null && !c.go.destroyed && c.go.activeInHierarchy;
        }

        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            ColliderBox ba, bb;
            if (!a.WorldBounds(out ba) || !b.WorldBounds(out bb) || !ba.Overlaps(bb)) return false;
            if (a.ShapeCount > b.ShapeCount)
            {
                Collider2D t = a;
                a = b;
                b = t;
            }
            List<ColliderBox> shapes = new List<ColliderBox>();
            a.ShapesIn(ba.Intersection(bb), shapes);
            foreach (ColliderBox s in shapes)
                if (b.OverlapsBox(s)) return true;
            return false;
        }

        // ---- triggers ----

        static Dictionary<long, KeyValuePair<Collider2D, Collider2D>> touching = new Dictionary<long, KeyValuePair<Collider2D, Collider2D>>();

        static long PairKey(Collider2D a, Collider2D b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            if (x > y)
            {
                int t = x;
                x = y;
                y = t;
            }
            return ((long)x << 32) | (uint)y;
        }

        /// <summary>
        /// Run by the frame loop after Update and coroutines: every pair of live colliders on two
        /// objects, one of them a trigger, that overlaps now and did not at the last check gets
        /// OnTriggerEnter2D on both objects' scripts, each with the other's collider. Pairs that no
        /// longer overlap, or whose collider is gone, disabled or inactive, are forgotten.
        /// </summary>
        internal static void CheckTriggers()
        {
            List<Collider2D> live = LiveColliders();
            Dictionary<long, KeyValuePair<Collider2D, Collider2D>> now = new Dictionary<long, KeyValuePair<Collider2D, Collider2D>>();
            List<KeyValuePair<Collider2D, Collider2D>> entered = new List<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.go == b.go || !Overlap(a, b)) continue;
                    long key = PairKey(a, b);
                    KeyValuePair<Collider2D, Collider2D> pair = new KeyValuePair<Collider2D, Collider2D>(a, b);
                    now[key] = pair;
                    if (!touching.ContainsKey(key)) entered.Add(pair);
                }
            touching = now;
            foreach (KeyValuePair<Collider2D, Collider2D> pair in entered)
            {
                Collider2D a = pair.Key, b = pair.Value;
                if (Live(a) && Live(b)) StandIn.Deliver(a.go, "OnTriggerEnter2D", b, true);
                if (Live(a) && Live(b)) StandIn.Deliver(b.go, "OnTriggerEnter2D", a, true);
            }
        }
    }
}
