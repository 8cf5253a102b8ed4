using UnityEngine;

/// <summary>
/// Kept across scene loads by CoreHolder. The first instance keeps Instance.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    public AudioSource audioSource;
    public AudioClip buttonClip;
    public AudioClip chessClip;
    public AudioClip resultClip;

    void Awake()
    {
        if (Instance != null) return;
        Instance = this;
    }

    public void PlayButtonEff()
    {
        audioSource.PlayOneShot(buttonClip);
    }

    public void PlayChessEff()
    {
        audioSource.PlayOneShot(chessClip);
    }

    public void PlayResultEff()
    {
        audioSource.PlayOneShot(resultClip);
    }
}
