/*
 * Gives named static indices for sound clips and wraps RPlayer's sound source.
 */
using UnityEngine;

public class InGameSounds : MonoBehaviour
{
	public static InGameSounds instance;

	public static int cleanteeth;

	public static int lightSwitch = 1;

	public static int napkin = 2;

	public static int drill = 3;

	public static int water = 4;

	public static int waterCollect = 5;

	public static int toolSelect = 6;

	public static int toothHole = 7;

	public static int toothRemove = 8;

	public static int blackRemove = 9;

	public static int brush = 10;

	public static int Star = 11;

	private void Awake()
	{
		instance = this;
	}

	public void PlaySound(int soundIndex, ulong delay = 0)
	{
		// A request made while another clip is playing is dropped, not queued.
		if (!RPlayer.obj.SOUNDSOURCE.isPlaying)
		{
			RPlayer.obj.PlayClip(soundIndex, delay);
		}
	}

	public void StopSound()
	{
		// Stops only when sound isn't muted and a clip is playing.
		if (!RPlayer.ismutesound && RPlayer.obj.SOUNDSOURCE.isPlaying)
		{
			RPlayer.obj.SOUNDSOURCE.Stop();
		}
	}
}
