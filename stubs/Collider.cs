// Stand-in for UnityEngine.Collider: marks an object that a truck can enter or leave.
namespace UnityEngine
{
    public class Collider : Component
    {
    }
}
