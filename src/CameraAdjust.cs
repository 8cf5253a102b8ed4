/*
 * Widens an orthographic camera's view on screens taller than 1080 by 1920 so that width stays
 * fixed. For example, a 1080 by 2340 screen gives newHeight 2340 and rate 1.21875; any screen that
 * is not taller keeps rate 1.
 */
using UnityEngine;

public class CameraAdjust : MonoBehaviour
{
    void Start()
    {
        //基准分辨率
        int baseResolutionW = 1080;
        int baseResolutionH = 1920;

        int newHeight;
        if (System.Convert.ToSingle(Screen.height) / Screen.width > System.Convert.ToSingle(baseResolutionH) / baseResolutionW)
        {
            newHeight = Mathf.RoundToInt(System.Convert.ToSingle(baseResolutionW) / Screen.width * Screen.height);
        }
        else
        {
            newHeight = baseResolutionH;
        }
        Camera cam = GetComponent<Camera>();
        float rate = newHeight * 1.0f / baseResolutionH;
        cam.orthographicSize = cam.orthographicSize * rate;
    }
}
