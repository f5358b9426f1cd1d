using UnityEngine;

/// <summary>
/// Sound effects: each raised request is cleared and its clip played once when sound is on.
/// </summary>
public class EftSoundMgr : MonoBehaviour
{
    public static bool eventOn;
    public static bool warningOn;
    public static bool coinEftOn;

    public AudioClip eventEft;
    public AudioClip warningEft;
    public AudioClip coinEft;

    void Update()
    {
        if (eventOn)
        {
            eventOn = false;
            EftPlay(eventEft);
        }
        if (warningOn)
        {
            warningOn = false;
            EftPlay(warningEft);
        }
        if (coinEftOn)
        {
            coinEftOn = false;
            EftPlay(coinEft);
        }
    }

    void EftPlay(AudioClip clip)
    {
        SoundMgr.PlayClip(GetComponent<AudioSource>(), clip);
    }
}
