// Stand-in for Unity's 3D physics: Rigidbody, colliders and Collision as plain state (no simulation;
// forces are recorded), and Physics.OverlapSphere over the scene's objects.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1 }

    public enum RigidbodyConstraints { None = 0 }

    /// <summary>A force a script added to a Rigidbody (stand-in only, for tests to read).</summary>
    public struct AddedForce
    {
        public Vector3 force;        // AddRelativeForce: the force vector
        public ForceMode mode;
        public float explosionForce; // AddExplosionForce: its strength
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
        [System.NonSerialized] public readonly List<AddedForce> forces = new List<AddedForce>();

        public void AddRelativeForce(Vector3 force) { AddRelativeForce(force, ForceMode.Force); }

        public void AddRelativeForce(Vector3 force, ForceMode mode)
        {
            forces.Add(new AddedForce { force = force, mode = mode });
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            forces.Add(new AddedForce { explosionForce = explosionForce });
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider { }

    /// <summary>What OnCollisionEnter receives; a caller builds it with the collider that was hit.</summary>
    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics
    {
        /// <summary>Enabled colliders on active objects whose world position lies within radius.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> found = new List<Collider>();
            foreach (GameObject go in GameObject.AllObjects())
            {
                if (go == null || !go.activeInHierarchy) continue;
                if (Vector3.Distance(go.transform.position, position) > radius) continue;
                foreach (Component c in go.m_components)
                {
                    Collider col = c as Collider;
                    if (col != null && col.enabled) found.Add(col);
                }
            }
            return found.ToArray();
        }
    }
}
