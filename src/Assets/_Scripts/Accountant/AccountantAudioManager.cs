/*
 * Plays a one-shot clip on the first SoundSrc entry that is not already playing; if every source
 * is busy, the clip is dropped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AccountantAudioManager: MonoBehaviour {

	public AudioSource MusicSrc;
	public AudioSource[] SoundSrc = new AudioSource[2];
	public AudioClip ButtonClip,
	InvalidClip,
	ValidClip;

	public void PlaySound(AudioClip clip) {
		for(int i = 0; i < SoundSrc.Length; i++) {
			if(!SoundSrc[i].isPlaying) {
				SoundSrc[i].PlayOneShot(clip);
				break;
			}
		}
	}
}
