// Stand-in for UnityEngine.Input: the keys the host pressed for this frame.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return UnityHost.keys.Contains(key);
        }
    }
}
