// Stand-in for UnityEngine.RectTransform: a UI element's position.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
    }
}
