/*
 * Plays sound effects through a small pool of audio sources, using the first idle one so effects
 * can overlap; music has its own source.
 */
using UnityEngine;

public class TeacherAudioScript : MonoBehaviour {
    public AudioSource[] SoundSrc = new AudioSource[2];
    public AudioSource MusicSrc;
    public AudioClip ButtonClip;
    public AudioClip MaleYawnClip;
    public AudioClip MaleGruntClip;
    public void PlaySound(AudioClip clip)
    {
        // If every source in the pool is busy, the clip is dropped, not cut into a playing sound.
        for (int i = 0; i < SoundSrc.Length; i++)
        {
            if (!SoundSrc[i].isPlaying)
            {
                SoundSrc[i].PlayOneShot(clip);
                break;
            }
        }
    }
}
