// Stand-in for the engine's 2D physics, plain: circles (CircleCollider2D, PolygonCollider2D) and
// axis-aligned boxes (BoxCollider2D) sized by their object's own scale; bodies move by velocity;
// a pair that starts to overlap gets OnTriggerEnter2D or OnCollisionEnter2D. Bodies don't push each
// other apart, but a box of no body that is no trigger (a Border) is solid: a body's own non-trigger
// collider that overlaps it is moved straight out of it, the shortest way, after the contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>
        /// Fixed at (0, -9.81, 0) and read-only in this stub. In Unity that is only the default,
        /// and the property can also be set.
        /// </summary>
        public static Vector3 gravity => new Vector3(0, -9.81f, 0);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        static int count;
        internal readonly int id = ++count;
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    /// <summary>Taken as a circle of the given radius.</summary>
    public class PolygonCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        /// <summary>
        /// Only the other object is carried here. Unity's Collision2D also gives the contacts, the
        /// colliders, the rigidbodies and the relative velocity.
        /// </summary>
        public GameObject gameObject { get; }
        internal Collision2D(GameObject gameObject) { this.gameObject = gameObject; }
    }

    public static class Physics2D
    {
        class Shape
        {
            public Collider2D collider;
            public Rigidbody2D body;
            public float x, y, radius, halfWidth, halfHeight;
            public bool box;
        }

        static readonly HashSet<long> ignored = new HashSet<long>();
        static HashSet<long> touching = new HashSet<long>();

        static long Key(Collider2D a, Collider2D b) => Math.Min(a.id, b.id) * (long)int.MaxValue + Math.Max(a.id, b.id);

        /// <summary>
        /// Only adds the pair in this stub. Unity's IgnoreCollision also takes a third argument,
        /// ignore, which when false lets the pair meet again.
        /// </summary>
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Add(Key(collider1, collider2));

        internal static void Clear()
        {
            ignored.Clear();
            touching.Clear();
        }

        internal static void Step(float deltaTime)
        {
            var live = Engine.LiveObjects().ToList();
            foreach (var body in live.SelectMany(o => o.components.OfType<Rigidbody2D>()))
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            var shapes = live.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).Select(ShapeOf).ToList();
            var now = new HashSet<long>();
            var events = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < shapes.Count; i++)
                for (int j = i + 1; j < shapes.Count; j++)
                {
                    Shape a = shapes[i], b = shapes[j];
                    if (!Overlap(a, b) || a.body == b.body || (a.body == null && b.body == null)) continue;
                    long key = Key(a.collider, b.collider);
                    if (ignored.Contains(key)) continue;
                    now.Add(key);
                    if (!touching.Contains(key)) events.Add((a.collider, b.collider));
                }
            touching = now;
            // Only enter messages go out in this stub. Unity also sends OnTriggerStay2D,
            // OnTriggerExit2D, OnCollisionStay2D and OnCollisionExit2D.
            foreach (var (a, b) in events)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                Enter(a, b, trigger);
                Enter(b, a, trigger);
            }
            var solids = shapes.Where(s => s.body == null && s.box && !s.collider.isTrigger).ToList();
            foreach (var shape in shapes.Where(s => s.body != null && !s.collider.isTrigger && s.collider.gameObject.Live))
                foreach (var solid in solids.Where(s => !ignored.Contains(Key(shape.collider, s.collider))))
                {
                    var moved = ShapeOf(shape.collider);
                    if (Overlap(moved, solid)) shape.body.transform.position += (Vector3)Out(moved, solid);
                }
        }

        /// <summary>The shortest move that takes a out of the box b, which it overlaps.</summary>
        static Vector2 Out(Shape a, Shape b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, ax = a.box ? a.halfWidth : a.radius, ay = a.box ? a.halfHeight : a.radius;
            var near = Nearest(b, a);
            if (!a.box && (near.x != a.x || near.y != a.y))
            {
                float fromX = a.x - near.x, fromY = a.y - near.y, distance = (float)Math.Sqrt(fromX * fromX + fromY * fromY);
                return new Vector2(fromX, fromY) * ((a.radius - distance) / distance);
            }
            float depthX = ax + b.halfWidth - Math.Abs(dx), depthY = ay + b.halfHeight - Math.Abs(dy);
            return depthX < depthY ? new Vector2(dx < 0 ? -depthX : depthX, 0) : new Vector2(0, dy < 0 ? -depthY : depthY);
        }

        static void Enter(Collider2D self, Collider2D other, bool trigger)
        {
            if (!self.gameObject.Live) return;
            object argument = trigger ? other : new Collision2D(other.gameObject);
            foreach (var c in self.gameObject.components.ToList())
                Engine.Send(c, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", argument);
        }

        static Shape ShapeOf(Collider2D c)
        {
            var position = c.transform.position;
            var scale = c.transform.localScale;
            float grow = Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
            var shape = new Shape { collider = c, body = c.GetComponentInParent<Rigidbody2D>(), x = position.x, y = position.y };
            if (c is BoxCollider2D box)
            {
                shape.box = true;
                shape.halfWidth = box.size.x * Math.Abs(scale.x) / 2;
                shape.halfHeight = box.size.y * Math.Abs(scale.y) / 2;
            }
            else shape.radius = (c is CircleCollider2D circle ? circle.radius : ((PolygonCollider2D)c).radius) * grow;
            return shape;
        }

        static bool Overlap(Shape a, Shape b)
        {
            if (a.box && b.box)
                return Math.Abs(a.x - b.x) < a.halfWidth + b.halfWidth && Math.Abs(a.y - b.y) < a.halfHeight + b.halfHeight;
            if (a.box) return Overlap(b, a);
            float dx = a.x - b.x, dy = a.y - b.y, reach = a.radius;
            if (b.box)
            {
                var near = Nearest(b, a);
                dx = a.x - near.x;
                dy = a.y - near.y;
            }
            else reach += b.radius;
            return dx * dx + dy * dy < reach * reach;
        }

        /// <summary>The point of the box nearest to the centre of a.</summary>
        static Vector2 Nearest(Shape box, Shape a) =>
            new Vector2(Math.Clamp(a.x, box.x - box.halfWidth, box.x + box.halfWidth), Math.Clamp(a.y, box.y - box.halfHeight, box.y + box.halfHeight));
    }
}
