/*
 * Cycles the RCCCarCamera on the same object through three presets of height, heightOffset and
 * distance each time CamChange is called.
 */
using UnityEngine;

public class camChanger : MonoBehaviour
{
    private int idCam;

    public void CamChange()
    {
        // Starts at 0, so the first call applies preset 1, the high view, then 2, then back to 0.
        idCam++;
        if (idCam > 2)
        {
            idCam = 0;
        }
        if (idCam == 0)
        {
            GetComponent<RCCCarCamera>().height = 3.43f;
            GetComponent<RCCCarCamera>().heightOffset = 1.08f;
            GetComponent<RCCCarCamera>().distance = 6f;
        }
        else if(idCam == 1)
        {
            GetComponent<RCCCarCamera>().height = 32f;
            GetComponent<RCCCarCamera>().heightOffset = 6f;
            GetComponent<RCCCarCamera>().distance = 9f;
        }
        else if(idCam == 2)
        {
            GetComponent<RCCCarCamera>().height = 10f;
            GetComponent<RCCCarCamera>().heightOffset = 4f;
            GetComponent<RCCCarCamera>().distance = 5f;
        }
    }
}
