// Stand-in for the Unity engine: 2D colliders and the point query.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual bool OverlapPoint(Vector2 point) { return false; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        // The box follows its Transform's position and scale.
        internal override bool OverlapPoint(Vector2 point)
        {
            Transform t = transform;
            float cx = t.position.x + offset.x * t.localScale.x, cy = t.position.y + offset.y * t.localScale.y;
            float hw = Math.Abs(size.x * t.localScale.x) / 2f, hh = Math.Abs(size.y * t.localScale.y) / 2f;
            return point.x >= cx - hw && point.x <= cx + hw && point.y >= cy - hh && point.y <= cy + hh;
        }
    }

    public static class Physics2D
    {
        /// <summary>The colliders of active objects that hold the point, in order of increasing z.</summary>
        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            var hits = new List<Collider2D>();
            foreach (GameObject go in PlayerLoop.objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (c is Collider2D col && col.enabled && col.OverlapPoint(point)) hits.Add(col);
            }
            return hits.OrderBy(c => c.transform.position.z).ToArray();
        }
    }
}
