using UnityEngine;

/// <summary>
/// Background music: each raised request is cleared and, when sound is on, its clip plays on this
/// object's AudioSource.
/// </summary>
public class SoundMgr : MonoBehaviour
{
    public static bool soundChk;
    public static bool titleBgmOn;
    public static bool norBgmOn;
    public static bool mouseBgmOn;
    public static bool fevBgmOn;

    public AudioClip titleBgm;
    public AudioClip norBgm;
    public AudioClip mouseBgm;
    public AudioClip fevBgm;

    void Update()
    {
        if (titleBgmOn)
        {
            titleBgmOn = false;
            BgmPlay(titleBgm);
        }
        if (norBgmOn)
        {
            norBgmOn = false;
            BgmPlay(norBgm);
        }
        if (mouseBgmOn)
        {
            mouseBgmOn = false;
            BgmPlay(mouseBgm);
        }
        if (fevBgmOn)
        {
            fevBgmOn = false;
            BgmPlay(fevBgm);
        }
    }

    void BgmPlay(AudioClip clip)
    {
        PlayClip(GetComponent<AudioSource>(), clip);
    }

    /// <summary>Plays the clip on the source when sound is on; EftSoundMgr plays through it too.</summary>
    public static void PlayClip(AudioSource source, AudioClip clip)
    {
        if (soundChk)
        {
            source.clip = clip;
            source.Play();
        }
    }
}
