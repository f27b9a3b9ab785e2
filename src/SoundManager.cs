/*
 * Plays the Play scene's audio from its AudioSources. Start begins the background track only if
 * ManagerPlayerPref reports music on, and SetUpSounBg starts or stops it for a state the caller
 * passes. Every effect method goes through PlaySound, which reads that saved state again on each
 * call, so turning music off silences effects at once, while only the background source needs an
 * explicit Stop.
 */
using UnityEngine;

/// <summary>
/// The Play scene's sounds; each plays only while music is on.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioSource audioClick;
    public AudioSource audioPopup;
    public AudioSource audioConnect;
    public AudioSource audioConnectWrong;
    public AudioSource audioHelperClick;
    public AudioSource audioHelperCant;
    public AudioSource audioExplosion;
    public AudioSource audioPower;
    public AudioSource audioBg;

    void Start()
    {
        if (ManagerPlayerPref.Instance.GetStateMusic())
        {
            audioBg.Play();
        }
    }

    public void SetUpSounBg(bool state)
    {
        if (state)
        {
            audioBg.Play();
        }
        else
        {
            audioBg.Stop();
        }
    }

    public void ClickNormal()
    {
        PlaySound(audioClick);
    }

    public void SoundPopup()
    {
        PlaySound(audioPopup);
    }

    public void SoundConnect()
    {
        PlaySound(audioConnect);
    }

    public void SoundConnectWrong()
    {
        PlaySound(audioConnectWrong);
    }

    public void HelperClick()
    {
        PlaySound(audioHelperClick);
    }

    public void HelperCant()
    {
        PlaySound(audioHelperCant);
    }

    public void SoundExplosion()
    {
        PlaySound(audioExplosion);
    }

    public void SoundPower()
    {
        PlaySound(audioPower);
    }

    private void PlaySound(AudioSource audio)
    {
        if (ManagerPlayerPref.Instance.GetStateMusic())
        {
            // AudioSource.Play restarts a source that is already playing, so quick repeats of one
            // effect cut it off instead of overlapping.
            audio.Play();
        }
    }
}
