// Stand-in for UnityEngine.Texture2D: a named asset, nothing to draw.
namespace UnityEngine
{
    public class Texture2D : Object
    {
    }
}
