// Stand-in for UnityEngine.Material: a named asset, nothing to draw.
namespace UnityEngine
{
    public class Material : Object
    {
    }
}
