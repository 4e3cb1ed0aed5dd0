/*
 * Loads the scene after the current build index, or index 0 after the last one. For example, with
 * three scenes, calling it on scene 2 loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneSwaper : MonoBehaviour
{
    private int curScene;
    private void Awake()
    {
        
        curScene = SceneManager.GetActiveScene().buildIndex;
    }
    public void NextScene()
    {
        if (curScene + 1 <= SceneManager.sceneCountInBuildSettings - 1)
        {
            SceneManager.LoadScene(curScene + 1);
        }
        else
        {
            SceneManager.LoadScene(0);
        }
    }
}
