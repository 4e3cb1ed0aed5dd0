// Stand-in for UnityEngine.Camera (there is no renderer here).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
