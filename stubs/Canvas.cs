// Stand-in for UnityEngine.Canvas (there is no renderer here).
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}
