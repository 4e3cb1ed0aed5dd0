using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While needFlash is set the Image blinks, four times a second; otherwise it stays shown.
/// </summary>
public class flashBar : MonoBehaviour
{
    public bool needFlash;
    private float time;

    void Update()
    {
        time += Time.unscaledDeltaTime;
        GetComponent<Image>().enabled = !needFlash || (int)(time * 4) % 2 == 0;
    }
}
