/*
 * Plays sound effects through the first idle source in SoundSrc; if every source is busy, the clip
 * is skipped.
 */
using UnityEngine;

public class ProgrammerAudioManager : MonoBehaviour {
	public AudioSource MusicSrc;
	public AudioSource[] SoundSrc = new AudioSource[2];

	public AudioClip ButtonClip;
	public AudioClip InvalidClip;
	public AudioClip ValidClip;

	public void PlaySound(AudioClip clip) {
		for (int i = 0; i < SoundSrc.Length; i++) {
			if (!SoundSrc [i].isPlaying) {
				SoundSrc [i].PlayOneShot (clip);
				break;
			}
		}
	}
}
