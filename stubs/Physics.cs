// stand-in for Unity's physics: plain rigid bodies moved by forces, velocity and gravity each
// frame; there is no collision detection here, contacts come from the host (Engine.Hit, Touch)
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(int, int)> layers = new HashSet<(int, int)>();
        static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) => Set(layers, layer1, layer2, ignore);

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => layers.Contains((layer1, layer2));

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) => Set(pairs, collider1, collider2, ignore);

        static void Set<T>(HashSet<(T, T)> set, T a, T b, bool ignore)
        {
            if (ignore)
            {
                set.Add((a, b));
                set.Add((b, a));
            }
            else
            {
                set.Remove((a, b));
                set.Remove((b, a));
            }
        }

        // two objects meet unless their layers or any of their colliders are set to ignore
        internal static bool Ignores(GameObject a, GameObject b)
        {
            return GetIgnoreLayerCollision(a.layer, b.layer)
                || Colliders(a).Any(x => Colliders(b).Any(y => pairs.Contains((x, y))));
        }

        static IEnumerable<Collider> Colliders(GameObject g) => g.GetComponents<Collider>().Concat(g.transform.children.SelectMany(c => Colliders(c.gameObject)));

        internal static void Clear()
        {
            gravity = new Vector3(0, -9.81f, 0);
            layers.Clear();
            pairs.Clear();
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool isKinematic;

        // a force acts for one physics step; an impulse changes the velocity at once
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic)
            {
                velocity += force * ((mode == ForceMode.Impulse ? 1 : Engine.Step) / mass);
            }
        }

        // pushes away from the explosion, whose centre the upwards modifier lowers to lift the body
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode = ForceMode.Force)
        {
            Vector3 centre = explosionPosition - Vector3.up * upwardsModifier;
            AddForce((transform.position - centre).normalized * explosionForce, mode);
        }
    }

    public class Collider : Behaviour { }

    public class SphereCollider : Collider { }

    public class BoxCollider : Collider { }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }
}
