using UnityEngine;

/// <summary>
/// Kept across scene loads by CoreHolder. The first instance keeps Instance.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    public SceneKind sceneKind;

    void Awake()
    {
        if (Instance != null) return;
        Instance = this;
    }
}
