// Stand-in for UnityEngine.Application.
namespace UnityEngine
{
    public static class Application
    {
        public static void LoadLevel(int index)
        {
            UnityHost.Load(index);
        }
    }
}
