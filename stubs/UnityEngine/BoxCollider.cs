// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Colliders keep their shape; with no physics, they are only read back.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        internal override void CopyEngineState(Component source)
        {
            Collider c = (Collider)source;
            enabled = c.enabled;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override void CopyEngineState(Component source)
        {
            base.CopyEngineState(source);
            BoxCollider b = (BoxCollider)source;
            center = b.center;
            size = b.size;
        }
    }
}
