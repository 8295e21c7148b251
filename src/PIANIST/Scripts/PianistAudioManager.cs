/*
 * Plays a clip on the first sound source in SoundSrc that is idle; if every source is busy, the
 * clip is dropped.
 */
using UnityEngine;

public class PianistAudioManager : MonoBehaviour {

	public AudioSource MusicSrc;
	public AudioSource[] SoundSrc = new AudioSource[2];
	public AudioClip ButtonClip;
	public AudioClip MissClip;

	public void PlaySound (AudioClip clip)
	{
		for (int q = 0; q < SoundSrc.Length; q++) {
			if (SoundSrc[q].isPlaying == false) {
				SoundSrc[q].PlayOneShot(clip);
				break;
			}
		}
	}
}
