// Stand-in for UnityEngine.Sprite: a named asset, nothing to draw.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
