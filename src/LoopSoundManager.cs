/*
 * Plays one clip at a time on the AudioSource that RequireComponent guarantees, always looping;
 * each new clip replaces the one before.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class LoopSoundManager : MonoBehaviour
{
    public static LoopSoundManager Instance;
    private AudioSource source;

    void Awake()
    {
        Instance = this;
        source = GetComponent<AudioSource>();
    }

    public void Playclip(AudioClip clip)
    {
        source.clip = clip;
        source.loop = true;
        source.Play();
    }

    public void Pause()
    {
        source.Pause();
    }
}
