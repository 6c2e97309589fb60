// Stand-in for Unity's physics, plain: a Rigidbody's velocity moves its object each frame, and box
// colliders that start to overlap send OnTriggerEnter or OnCollisionEnter. There is no gravity. The
// one collision response: a Rigidbody's box doesn't go into a solid collider that has no Rigidbody of
// its own; the part of the frame's move that took it in is undone along the axis where the two
// overlap least, and the body's velocity on that axis becomes 0. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;

        /// <summary>
        /// The box is taken as aligned with the world axes, and the transform's rotation plays no
        /// part, unlike Unity, where a BoxCollider turns with its object.
        /// </summary>
        internal (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 scale = transform.lossyScale;
            Vector3 half = Vector3.Scale(size, scale) / 2;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            Vector3 middle = transform.position + Vector3.Scale(center, scale);
            return (middle - half, middle + half);
        }
    }

    static class Physics
    {
        internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        static Rigidbody Body(Component c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent(typeof(Rigidbody)) is Rigidbody body) return body;
            return null;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            var (amin, amax) = a.Bounds();
            var (bmin, bmax) = b.Bounds();
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        static void PushOut(Rigidbody body, BoxCollider a, BoxCollider b, Vector3 move)
        {
            var (amin, amax) = a.Bounds();
            var (bmin, bmax) = b.Bounds();
            float[] depth = { Math.Min(amax.x, bmax.x) - Math.Max(amin.x, bmin.x), Math.Min(amax.y, bmax.y) - Math.Max(amin.y, bmin.y),
                Math.Min(amax.z, bmax.z) - Math.Max(amin.z, bmin.z) };
            float[] moved = { move.x, move.y, move.z };
            int axis = Array.IndexOf(depth, depth.Min());
            float[] back = new float[3];
            back[axis] = Math.Sign(moved[axis]) * Math.Min(depth[axis], Math.Abs(moved[axis]));
            body.transform.position -= new Vector3(back[0], back[1], back[2]);
            Vector3 v = body.velocity;
            if (axis == 0) v.x = 0; else if (axis == 1) v.y = 0; else v.z = 0;
            body.velocity = v;
        }

        internal static void Step()
        {
            var active = Player.objects.Where(g => g.activeInHierarchy).ToList();
            var moves = new Dictionary<Rigidbody, Vector3>();
            foreach (var body in active.SelectMany(g => g.GetComponents<Rigidbody>()))
            {
                Vector3 v = body.velocity;
                // Only the exact value FreezePositionY holds y at 0. Unity's RigidbodyConstraints
                // are flags, so in Unity any combination that includes FreezePositionY freezes y
                // too.
                if (body.constraints == RigidbodyConstraints.FreezePositionY) v.y = 0;
                body.transform.position += moves[body] = v * Time.deltaTime;
            }
            var colliders = active.SelectMany(g => g.GetComponents<BoxCollider>()).Where(c => c.enabled).ToList();
            var bodies = colliders.ToDictionary(c => c, c => Body(c));
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (var a in colliders.Where(c => bodies[c] != null))
                foreach (var b in colliders)
                {
                    if (bodies[a] == bodies[b] || (bodies[b] != null && now.Contains((b, a))) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!a.isTrigger && !b.isTrigger && bodies[b] == null) PushOut(bodies[a], a, b, moves.GetValueOrDefault(bodies[a]));
                    // Only entering is reported: a pair that stays or parts sends nothing, whereas
                    // Unity also sends the Stay and Exit messages.
                    if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Player.Send(a.gameObject, "OnTriggerEnter", b, false);
                        Player.Send(b.gameObject, "OnTriggerEnter", a, false);
                    }
                    else
                    {
                        Player.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject }, false);
                        Player.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject }, false);
                    }
                }
            touching = now;
        }
    }
}
