/*
 * Drives a PlayableDirector by hand: Play shows the text, rewinds the director to 0 and starts
 * playback. Update then advances its time by deltaTime × speed and evaluates it. Once the time
 * passes callTime, winCall and winCallOnce fire once per Play, after which winCallOnce loses its
 * listeners, so those run for one playback only. Playback stops after the director's duration.
 * Awake keeps the first instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinAniCtrl : MonoBehaviour
{
    public static WinAniCtrl Instance;
    public UnityEngine.Events.UnityEvent winCall;
    public UnityEngine.Events.UnityEvent winCallOnce;
    public UnityEngine.Playables.PlayableDirector pd;
    public float callTime = 0;
    public float speed;

    public Text showText;

    public bool isPlaying = false;
    public bool hasCalled = false;

    void Awake()
    {
        if (Instance != null) return;
        Instance = this;
    }

    private void Start()
    {
        winCall.AddListener(PlayAudio);
    }

    public void PlayAudio()
    {
        AudioManager.Instance.PlayResultEff();
    }

    public void Play(string str)
    {
        showText.text = LevelSelectMgr.GetVerStr(str);
        isPlaying = true;
        hasCalled = false;
        pd.time = 0;
        pd.Evaluate();
    }
    private void Update()
    {
        if (isPlaying)
        {
            pd.time += Time.deltaTime * speed;
            pd.Evaluate();
            if (pd.time > callTime && !hasCalled)
            {
                hasCalled = true;
                winCall.Invoke();
                winCallOnce.Invoke();
                winCallOnce.RemoveAllListeners();
            }
            if (pd.time > pd.duration)
            {
                isPlaying = false;
            }
        }
    }
}
