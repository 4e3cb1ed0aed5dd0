// Stand-in for UnityEngine.Gizmos, the editor's renderer: a line is printed.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            System.Console.WriteLine("gizmo line " + from + " to " + to + " " + color);
        }
    }
}
