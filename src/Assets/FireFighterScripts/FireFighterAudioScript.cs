using UnityEngine;

public class FireFighterAudioScript : MonoBehaviour
{
    public AudioSource MusicSrc;
    public AudioSource[] SoundSrc = new AudioSource[2];

    public AudioClip ButtonClip;
    public AudioClip ScreamClip;

    // Function for playing an audio
    public void PlaySound(AudioClip clip)
    {
        // Loop for checking which source is free
        for (int i = 0; i < SoundSrc.Length; i++)
        {
            // If every source is busy, the clip is dropped rather than queued.
            if (!SoundSrc[i].isPlaying)
            {
                // If the source is free, then play the clip
                SoundSrc[i].PlayOneShot(clip);
                // Stop at the first free source so one call plays the clip only once.
                break;
            }
        }
    }

}
