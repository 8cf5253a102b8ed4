/*
 * Public hooks that forward to AudioManager to play the button or piece sound.
 */
using UnityEngine;

public class NormalEvent : MonoBehaviour
{
    public void ButtonEff()
    {
        AudioManager.Instance.PlayButtonEff();
    }

    public void ChessEff()
    {
        AudioManager.Instance.PlayChessEff();
    }
}
