// Stand-in for UnityEngine.SceneManagement.SceneManager: loads the scenes the host registered by build index.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int sceneCountInBuildSettings
        {
            get { return UnityHost.scenes.Count; }
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = UnityHost.activeScene };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            UnityHost.Load(sceneBuildIndex);
        }
    }
}
