/*
 * Fades this Image toward transparent red over one second each time damageShow is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class fader : MonoBehaviour
{
    public bool damage;
    private float fadeTime;
    private Image thisImage;
    void Start()
    {
        thisImage = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if (damage)
        {
            fadeTime -= Time.deltaTime;
            if (fadeTime <= 0)
            {
                damage = false;
            }

            // The blend weight is 1 - fadeTime, rising from 0 to 1 over a second. It lerps from
            // the current colour each frame, so it closes faster than linearly.
            thisImage.color = Color.Lerp(thisImage.color, new Color(1, 0, 0, 0), (fadeTime * -1) + 1);
        }
    }
    public void damageShow()
    {
        fadeTime = 1f;
        damage = true;
    }
    
}
