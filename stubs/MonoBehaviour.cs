// Stand-in for UnityEngine.MonoBehaviour: the host calls its Awake, OnEnable, Start, Update and OnDisable by reflection.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
    }
}
