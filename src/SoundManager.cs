/*
 * Gives every sound a Play method, and some a Stop method, that drives its own AudioSource, so
 * other scripts need only SoundManager.Instance and no AudioSource references of their own. Each
 * method works on the copy kept from the first scene, so the music it plays carries on through
 * later scene loads.
 */
using UnityEngine;

/// <summary>
/// One instance, kept across scene loads; one AudioSource for each sound.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioSource backgroundMenuMusic;
    public AudioSource backgroundMusic;
    public AudioSource clock;
    public AudioSource clockEnd;
    public AudioSource soundClick;
    public AudioSource soundCorrect;
    public AudioSource soundWrong;
    public AudioSource soundHintInactivity;
    public AudioSource soundLevelUnlock;
    public AudioSource soundClickOnClockInMenu;

    void Awake()
    {
        // A copy that arrives with a later scene destroys itself, so Instance keeps pointing at
        // the first copy and its AudioSources.
        if (Instance == null)
        {
            Instance = this;
            // Keeps this object, and any music playing on it, alive through scene loads.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// AudioSource.Play restarts the clip from its beginning if it is already playing.
    /// </summary>
    public void BackgroundMenuMusicPlay()
    {
        backgroundMenuMusic.Play();
    }

    public void BackgroundMenuMusicStop()
    {
        backgroundMenuMusic.Stop();
    }

    public void BackgroundMusicPlay()
    {
        backgroundMusic.Play();
    }

    public void BackgroundMusicStop()
    {
        backgroundMusic.Stop();
    }

    /// <summary>
    /// The clock plays until ClockPlayStop is called; only the two background music sources and the
    /// clock have a stop method here.
    /// </summary>
    public void ClockPlay()
    {
        clock.Play();
    }

    public void ClockPlayStop()
    {
        clock.Stop();
    }

    public void ClockEndPlay()
    {
        clockEnd.Play();
    }

    public void SoundClickPlay()
    {
        soundClick.Play();
    }

    public void SoundCorrectPlay()
    {
        soundCorrect.Play();
    }

    public void SoundWrongPlay()
    {
        soundWrong.Play();
    }

    public void SoundHintInactivity()
    {
        soundHintInactivity.Play();
    }

    public void SoundLevelUnlock()
    {
        soundLevelUnlock.Play();
    }

    public void SoundClickOnClockInMenu()
    {
        soundClickOnClockInMenu.Play();
    }
}
