// Stand-in for the Unity engine: plain 2D physics with boxes, gravity, push-out and contact messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Touches(BoxCollider2D o, float margin) =>
            Math.Abs(transform.position.x - o.transform.position.x) <= (size.x + o.size.x) / 2 + margin &&
            Math.Abs(transform.position.y - o.transform.position.y) <= (size.y + o.size.y) / 2 + margin;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1, gravityScale = 1;
        public bool simulated = true, isKinematic;
        internal bool awake = true;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = velocity + force * (mode == ForceMode2D.Impulse ? 1 / mass : Time.deltaTime / mass);
            awake = true;
        }
        public void Sleep() { velocity = new Vector2(0, 0); awake = false; }
        public void WakeUp() => awake = true;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Gravity is a fixed downward float in this stub, while Unity's Physics2D.gravity is a
        /// settable Vector2.
        /// </summary>
        public const float gravity = -9.81f;
        internal static readonly HashSet<(BoxCollider2D, BoxCollider2D, bool)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D, bool)>();

        public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) =>
            OverlapCircleAll(point, radius, layerMask).FirstOrDefault();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, LayerMask layerMask) =>
            Engine.Live<BoxCollider2D>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Distance(c, point) <= radius).ToArray();

        static float Distance(BoxCollider2D c, Vector2 p)
        {
            Vector2 o = c.transform.position;
            float dx = Math.Max(Math.Abs(p.x - o.x) - c.size.x / 2, 0), dy = Math.Max(Math.Abs(p.y - o.y) - c.size.y / 2, 0);
            return MathF.Sqrt(dx * dx + dy * dy);
        }

        static Rigidbody2D Body(Component c)
        {
            var b = c.GetComponent<Rigidbody2D>();
            return b != null && b.simulated ? b : null;
        }

        // Moves the awake bodies, pushes dynamic ones out of solid colliders that have no body, then
        // sends the contact messages of the boxes that touch.
        internal static void Step()
        {
            var boxes = Engine.Live<BoxCollider2D>().ToList();
            foreach (var body in boxes.Select(Body).Where(b => b != null && b.awake).Distinct().ToList())
            {
                var t = body.transform;
                if (!body.isKinematic) body.velocity = body.velocity + new Vector2(0, gravity * body.gravityScale * Time.deltaTime);
                t.position = (Vector2)t.position + body.velocity * Time.deltaTime;
                var own = body.GetComponent<BoxCollider2D>();
                if (body.isKinematic || own.isTrigger) continue;
                // Bodies are pushed out only of boxes with no Rigidbody2D, so two dynamic bodies
                // pass through each other, unlike in Unity.
                foreach (var wall in boxes.Where(w => !w.isTrigger && w.GetComponent<Rigidbody2D>() == null && own.Touches(w, 0)))
                {
                    Vector2 p = t.position, q = wall.transform.position;
                    float ox = (own.size.x + wall.size.x) / 2 - Math.Abs(p.x - q.x), oy = (own.size.y + wall.size.y) / 2 - Math.Abs(p.y - q.y);
                    if (ox < oy) { p.x += p.x < q.x ? -ox : ox; body.velocity.x = 0; }
                    else { p.y += p.y < q.y ? -oy : oy; body.velocity.y = 0; }
                    t.position = p;
                }
            }
            var now = new List<(BoxCollider2D, BoxCollider2D, bool)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject != b.gameObject && (Body(a) != null || Body(b) != null) && a.Touches(b, 0.001f))
                        now.Add((a, b, a.isTrigger || b.isTrigger));
                }
            foreach (var (a, b, trigger) in contacts.Except(now).ToList())
                if (trigger) Both(a, b, "OnTriggerExit2D");
            foreach (var pair in now)
            {
                var (a, b, trigger) = pair;
                if (!contacts.Contains(pair)) Both(a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                else if (trigger) Both(a, b, "OnTriggerStay2D");
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Both(BoxCollider2D a, BoxCollider2D b, string message)
        {
            bool collision = message == "OnCollisionEnter2D";
            if (a && a.gameObject.activeInHierarchy) Engine.Send(a.gameObject, message, collision ? new Collision2D { gameObject = b.gameObject } : b);
            if (b && b.gameObject.activeInHierarchy) Engine.Send(b.gameObject, message, collision ? new Collision2D { gameObject = a.gameObject } : a);
        }
    }
}
