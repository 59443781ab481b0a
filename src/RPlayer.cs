/*
 * Two AudioSources let a clip on one play without cutting off the other. The static ismutesound
 * flag makes both methods return before touching either source, and the last RPlayer to wake
 * becomes obj.
 */
using UnityEngine;

/// <summary>
/// The dentist scene's player: clips[i] play on SOUNDSOURCE, source3Clips[i] on SOURCE3.
/// </summary>
public class RPlayer : MonoBehaviour
{
    public static RPlayer obj;
    public static bool ismutesound;
    public AudioSource SOUNDSOURCE;
    public AudioSource SOURCE3;
    public AudioClip[] clips;
    public AudioClip[] source3Clips;

    void Awake()
    {
        obj = this;
    }

    public void PlayClip(int index, ulong delay)
    {
        if (ismutesound)
            return;
        SOUNDSOURCE.clip = clips[index];
        // delay counts samples at 44.1 kHz: for example, 22050 starts the clip 0.5 s later.
        SOUNDSOURCE.Play(delay);
    }

    public void PlaySource3Clip(int index, ulong delay, string label)
    {
        if (ismutesound)
            return;
        Debug.Log("PlaySource3Clip " + index + label);
        SOURCE3.clip = source3Clips[index];
        SOURCE3.Play(delay);
    }
}
