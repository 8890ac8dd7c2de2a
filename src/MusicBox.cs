using System.Collections;
using UnityEngine;

/// <summary>
/// The music player: GameScript tells it by message which track fits the time of day and the
/// place, and when the music volume (MenuScript.musicVolume) has changed.
/// </summary>
public class MusicBox : MonoBehaviour
{
    public AudioClip dayMusic, nightMusic, forestMusic, cavernMusic, eventMusic;

    private AudioSource audio;

    void Awake()
    {
        audio = GetComponent<AudioSource>();
    }

    void PlayDay()
    {
        Play(dayMusic);
    }

    void PlayNight()
    {
        Play(nightMusic);
    }

    void PlayForest()
    {
        Play(forestMusic);
    }

    void PlayCavern()
    {
        Play(cavernMusic);
    }

    void PlayEvent()
    {
        Play(eventMusic);
    }

    /// <summary>
    /// Starts the track from its beginning at the music volume; a fade still running is stopped.
    /// </summary>
    void Play(AudioClip track)
    {
        StopAllCoroutines();
        audio.clip = track;
        audio.volume = MenuScript.musicVolume;
        audio.Play();
    }

    void ChangeVolume()
    {
        audio.volume = MenuScript.musicVolume;
    }

    void FadeOut()
    {
        StartCoroutine(FadeOutSong());
    }

    private IEnumerator FadeOutSong()
    {
        // Goes down 0.05 every 0.1 seconds, so full volume reaches 0 in about 2 seconds.
        while (audio.volume > 0)
        {
            audio.volume -= 0.05f;
            yield return new WaitForSeconds(0.1f);
        }
    }
}
