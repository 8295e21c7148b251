/*
 * Applies the scene's stored music and sound volumes to the music source and the sound-effect
 * sources, and writes slider changes back into that GameManager. The GameManager is found once in
 * Start from whichever tagged scene root has an active BlockManager. The other methods rely on it
 * and on that object's BlockManager UI manager. Sound effects share a small pool of sources: each
 * clip goes to the first one that is idle.
 */
using UnityEngine;

public class BlockAudioManager : MonoBehaviour {
	GameManager manager;
	public GameManager Manager{get{return manager;}set{manager=value;}}
	public AudioSource MusicSrc;
	public AudioSource[] SoundSrc = new AudioSource[2];
	public AudioClip ButtonClip;
	public AudioClip AlarmClip;

	/// <summary>
	/// Tags are checked in this fixed order and the first one that exists with IsActive true
	/// supplies the manager, so if two such roots were both active, the earlier tag in the list
	/// would win.
	/// </summary>
	void Start () {
		if (GameObject.FindGameObjectWithTag ("BlockAObj") && GameObject.FindGameObjectWithTag ("BlockAObj").GetComponent<BlockManager> ().IsActive) {
			manager = GameObject.FindGameObjectWithTag ("BlockAObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockBObj") && GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<BlockManager> ().IsActive) {
			manager = GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockCObj") && GameObject.FindGameObjectWithTag ("BlockCObj").GetComponent<BlockManager> ().IsActive) {
			manager = GameObject.FindGameObjectWithTag ("BlockCObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockDObj") && GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<BlockManager> ().IsActive) {
			manager = GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("ApartementObj") && GameObject.FindGameObjectWithTag ("ApartementObj").GetComponent<BlockManager> ().IsActive) {
			manager = GameObject.FindGameObjectWithTag ("ApartementObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("SchoolHallObj") && GameObject.FindGameObjectWithTag ("SchoolHallObj").GetComponent<BlockManager> ().IsActive) {
			manager = GameObject.FindGameObjectWithTag ("SchoolHallObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("ClassroomObj") && GameObject.FindGameObjectWithTag ("ClassroomObj").GetComponent<BlockManager> ().IsActive) {
			manager = GameObject.FindGameObjectWithTag ("ClassroomObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("DormitoryObj") && GameObject.FindGameObjectWithTag ("DormitoryObj").GetComponent<BlockManager> ().IsActive) {
			manager = GameObject.FindGameObjectWithTag ("DormitoryObj").GetComponent<GameManager> ();
		}
		// The stored volumes are pushed to every source here, so a scene opens with the levels
		// that ChangeMusic and ChangeSound last saved.
		MusicSrc.volume = manager.VolumeMusic;
		for (int i = 0; i < SoundSrc.Length; i++) {
			SoundSrc [i].volume = manager.VolumeSound;
		}
	}
	public void ChangeMusic(){
		// The slider is reached through the BlockManager on the same object as the manager. The
		// value is stored on the GameManager first, and the source then copies it from there, so
		// both always hold the same level.
		manager.VolumeMusic=manager.GetComponent<BlockManager>().UiManager.SliderMusic.value;
		MusicSrc.volume = manager.VolumeMusic;
	}
	public void ChangeSound(){
		manager.VolumeSound= manager.GetComponent<BlockManager>().UiManager.SliderSound.value;
		// Every pooled source gets the same level, since PlaySound may use any of them.
		for (int i = 0; i < SoundSrc.Length; i++) {
			SoundSrc [i].volume = manager.VolumeSound;
		}
	}
	//buat button play tombol play di menu pilihan sound
	public void PlayChangeSound(){
		PlaySound (ButtonClip);
	}
	/// <summary>
	/// Plays the clip on the first source that is not playing and stops looking. With two sources,
	/// if source 0 is busy the clip goes to source 1. If both are busy, the clip is not played at
	/// all.
	/// </summary>
	public void PlaySound(AudioClip clip){
		for (int i = 0; i < SoundSrc.Length; i++) {
			if (!SoundSrc [i].isPlaying) {
				SoundSrc [i].PlayOneShot (clip);
				break;
			}
		}
	}
}
