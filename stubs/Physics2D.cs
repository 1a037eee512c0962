// Stand-in for the Unity engine's 2D physics: bodies moved by velocity, force, gravity and drag, and box
// colliders that send OnTriggerEnter2D or OnCollisionEnter2D to both objects once each time they meet.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float drag;
        public float mass = 1;
        Vector2 force;

        public void AddForce(Vector2 force)
        {
            this.force = this.force + force;
        }

        internal void Step()
        {
            Vector2 gravity = new Vector2(0, -9.81f * gravityScale);
            velocity = (velocity + (force * (1 / mass) + gravity) * Time.deltaTime) * (1 / (1 + drag * Time.deltaTime));
            force = new Vector2();
            transform.position = transform.position + (Vector3)(velocity * Time.deltaTime);
        }
    }

    // A box of size around the object's position.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            // The boxes ignore rotation and scale, unlike Unity colliders, which turn and scale
            // with their transform.
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class BoxCollider2D : Collider2D { }

    /// <summary>
    /// This collides as the same axis-aligned box, unlike Unity, where a polygon collider uses its
    /// polygon's points.
    /// </summary>
    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>())
            {
                body.Step();
            }
            List<Collider2D> colliders = Engine.Live<Collider2D>().Where(c => c.enabled).ToList();
            var overlaps = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].Overlaps(colliders[j]))
                    {
                        overlaps.Add((colliders[i], colliders[j]));
                    }
                }
            }
            List<(Collider2D, Collider2D)> entered = overlaps.Where(pair => !touching.Contains(pair)).ToList();
            touching = overlaps;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                if (Ready(a) && Ready(b))
                {
                    // Only enter messages are sent: there is no pushing apart, no Stay or Exit
                    // message, and neither side needs a Rigidbody2D, unlike Unity.
                    Enter(a, b);
                    Enter(b, a);
                }
            }
        }

        static bool Ready(Collider2D collider)
        {
            return !collider.destroyed && collider.enabled && collider.gameObject.activeInHierarchy;
        }

        static void Enter(Collider2D self, Collider2D other)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (trigger)
                {
                    behaviour.Call("OnTriggerEnter2D", other);
                }
                else
                {
                    behaviour.Call("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
                }
            }
        }
    }
}
