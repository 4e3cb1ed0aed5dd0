using UnityEngine;

/// <summary>
/// Hides the loading screen once timer has counted down to 0.
/// </summary>
public class loadingTimer : MonoBehaviour
{
    public float timer;

    void Update()
    {
        timer -= Time.unscaledDeltaTime;
        if (timer <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
