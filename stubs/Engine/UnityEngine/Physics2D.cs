// Stands in for UnityEngine.Physics2D, Collider2D and BoxCollider2D: point tests against the 2D
// colliders of the objects active in the hierarchy (box colliders centred on their object; rotation
// and scale ignored). Every object is on layer 0, the Default layer.
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public abstract bool OverlapPoint(Vector2 point);
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 center = transform.position;
            return System.Math.Abs(point.x - center.x) <= size.x / 2 && System.Math.Abs(point.y - center.y) <= size.y / 2;
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// The first enabled collider containing the point, or null; none when layerMask leaves out
        /// layer 0, the one every object is on.
        /// </summary>
        public static Collider2D OverlapPoint(Vector2 point, int layerMask)
        {
            foreach (GameObject gameObject in EngineLoop.GameObjects())
            {
                if (gameObject.activeInHierarchy && (layerMask & 1) != 0)
                {
                    foreach (Component component in gameObject.GetComponents(typeof(Collider2D)))
                    {
                        Collider2D collider = (Collider2D)component;
                        if (collider.enabled && collider.OverlapPoint(point))
                        {
                            return collider;
                        }
                    }
                }
            }
            return null;
        }
    }
}
