// Stand-in for Unity's 2D physics: Collider2D, BoxCollider2D, Physics2D.OverlapPoint, LayerMask and Rigidbody2D.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual bool Contains(Vector2 point) => false;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        // The box is centred on the object's world position and scaled by its world scale.
        internal override bool Contains(Vector2 point)
        {
            Vector3 c = transform.position;
            Vector3 s = transform.lossyScale;
            float hw = System.Math.Abs(size.x * s.x) / 2f, hh = System.Math.Abs(size.y * s.y) / 2f;
            return point.x >= c.x - hw && point.x <= c.x + hw && point.y >= c.y - hh && point.y <= c.y + hh;
        }
    }

    public static class Physics2D
    {
        // The first live, active, enabled collider in hierarchy order on a layer in the mask that holds the point.
        public static Collider2D OverlapPoint(Vector2 point, int layerMask)
        {
            foreach (GameObject go in Engine.SceneList())
            {
                foreach (Component c in go.components)
                {
                    if (c is Collider2D col && go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0 && col.enabled && col.Contains(point))
                    {
                        return col;
                    }
                }
            }
            return null;
        }
    }

    public static class LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "UI", 5 } };
        static int next = 8;

        // Unknown names get 8, 9, ... in order of first use.
        public static int NameToLayer(string layerName)
        {
            if (!layers.TryGetValue(layerName, out int layer))
            {
                layer = next++;
                layers[layerName] = layer;
            }
            return layer;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // A mass of 1: a force acts for one 1/60 s step.
        public void AddForce(Vector2 force) => velocity += force * (1f / 60f);

        // One physics step: gravity, then move.
        internal void Step(float dt)
        {
            velocity += new Vector2(0f, -9.81f) * dt;
            transform.position += (Vector3)(velocity * dt);
        }
    }
}
