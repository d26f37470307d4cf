/*
 * Each of the four public methods passes its own clip to Play, so the sound-on check and the
 * single AudioSource sit in one place; Scenes.PlayScene assigns that source and the clips.
 */
using UnityEngine;

/// <summary>
/// The runner's sound effects; they play only while Constants.isSoundOn.
/// </summary>
public class InGameSoundHandling : MonoBehaviour
{
    public AudioSource source;
    public AudioClip startRun, flyStart, hurdleVoice, die;

    public void PlayStartRunSound()
    {
        Play(startRun);
    }

    public void PlayFlyStartSound()
    {
        Play(flyStart);
    }

    public void PlayHurdleVoice()
    {
        Play(hurdleVoice);
    }

    public void PlayDieSound()
    {
        Play(die);
    }

    void Play(AudioClip clip)
    {
        if (Constants.isSoundOn())
        {
            source.PlayOneShot(clip);
        }
    }
}
