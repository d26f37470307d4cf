/*
 * Routes game events to four audio sources. One-shot effects share effectSource through
 * PlayEffect, the car and ambient loops start or stop through SetLoop, and menu music is set on
 * musicSource and played.
 */
using UnityEngine;

/// <summary>
/// Menu music and sound effects, on the GameController's object so it survives scene loads.
/// Effects play only while Constants.isSoundOn, music only while Constants.isMusicOn.
/// </summary>
public class SoundController : MonoBehaviour
{
    public AudioSource musicSource, effectSource, carSource, ambientSource;
    public AudioClip mainMenuMusic, mainMenuSound, buttonClick, sideHit;

    public void ButtonClick()
    {
        PlayEffect(buttonClick);
    }

    public void PlayMainMenuMusic()
    {
        if (Constants.isMusicOn())
        {
            musicSource.clip = mainMenuMusic;
            musicSource.Play();
        }
    }

    public void PlayMainMenuSound()
    {
        PlayEffect(mainMenuSound);
    }

    public void car_Side_Hit_Sound()
    {
        PlayEffect(sideHit);
    }

    public void carSound_Status(bool isOn)
    {
        SetLoop(carSource, isOn);
    }

    public void inGameAmbient_Status(bool isOn)
    {
        SetLoop(ambientSource, isOn);
    }

    void PlayEffect(AudioClip clip)
    {
        if (Constants.isSoundOn())
        {
            effectSource.PlayOneShot(clip);
        }
    }

    void SetLoop(AudioSource source, bool isOn)
    {
        // A loop is stopped whenever sound is off, even when isOn asks for it. Calling again after
        // sound is turned off therefore silences a loop that is already running.
        if (isOn && Constants.isSoundOn())
        {
            source.Play();
        }
        else
        {
            source.Stop();
        }
    }
}
