// Stand-in for UnityEngine.UI.Text: the text and colour a label would show.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
        public Color color { get; set; }
    }
}
