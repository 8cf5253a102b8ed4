/*
 * Keeps the first instance alive across scene loads and destroys the whole GameObject of any later
 * copy.
 */
using UnityEngine;

public class CoreHolder : MonoBehaviour
{
    public static CoreHolder Instance;
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
