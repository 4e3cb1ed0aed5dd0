// Stand-in for UnityEngine.Time: the host's frame sets the times; timeScale scales deltaTime.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }
}
