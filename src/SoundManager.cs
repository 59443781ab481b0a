using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioClip[] Clips;
    public List<AudioSource> AudioSources = new List<AudioSource>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Plays on an idle source of the list, adding a source when all are busy.
    /// </summary>
    public void PlayAudioClip(AudioClip clip, float volume)
    {
        AudioSource source = AudioSources.Find(s => s != null && !s.isPlaying);
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
            AudioSources.Add(source);
        }
        source.clip = clip;
        source.volume = volume;
        source.Play();
    }
}
