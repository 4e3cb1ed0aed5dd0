// Stand-in for UnityEngine.Collision: what the host hands to OnCollisionEnter.
namespace UnityEngine
{
    public class Collision
    {
        public Vector3 relativeVelocity { get; set; }
    }
}
