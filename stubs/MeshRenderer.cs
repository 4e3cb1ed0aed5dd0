// Stand-in for UnityEngine.MeshRenderer: holds the material it would draw with.
namespace UnityEngine
{
    public class MeshRenderer : Component
    {
        public Material material { get; set; }
    }
}
