/*
 * Holds music and sound sources; PlaySound plays each clip on the first idle sound source.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateAvatarAudioManager : MonoBehaviour {

	public AudioSource MusicSrc;
	public AudioClip ButtonClip;
	public AudioSource[] SoundSrc = new AudioSource[2];

	public void PlaySound(AudioClip clip) {
		for (int i = 0; i < SoundSrc.Length; i++) {
			// When every source is busy, the clip is dropped.
			if (!SoundSrc [i].isPlaying) {
				SoundSrc [i].PlayOneShot (clip);
				break;
			}
		}
	}
}
