using UnityEngine;

/// <summary>
/// Plays one music track at a time through its AudioSource, when Config.MUSIC_ON is set.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    // Indexed by MusicTrack.
    public AudioClip[] tracks;

    private AudioSource _source;

    private void Awake()
    {
        _source = GetComponent<AudioSource>();
    }

    public void PlayMusic(MusicTrack track)
    {
        if (!Config.MUSIC_ON)
            return;

        _source.clip = tracks[(int)track];
        _source.loop = true;
        _source.Play();
    }
}
