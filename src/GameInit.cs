/*
 * On Awake, logs the height of the last entry in Screen.resolutions.
 */
using UnityEngine;

public class GameInit : MonoBehaviour
{
    private void Awake()
    {
        Debug.Log(Screen.resolutions[Screen.resolutions.Length-1].height);
    }
}
