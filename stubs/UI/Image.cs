// Stand-in for UnityEngine.UI.Image: what an image would show.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }
}
