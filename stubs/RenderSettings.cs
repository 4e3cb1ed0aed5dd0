// Stand-in for UnityEngine.RenderSettings.
namespace UnityEngine
{
    public static class RenderSettings
    {
        /// <summary>
        /// Only stored here; Unity also draws this material as the sky.
        /// </summary>
        public static Material skybox { get; set; }
    }
}
