/*
 * Runs a timed minigame. Start copies the music and sound volumes from the TemplateGameManager on
 * the same object into the sliders and audio sources. FixedUpdate keeps every Tone-tagged source
 * at the sound volume and starts the countdown once Status becomes InGameMode. The countdown ticks
 * Timer down, then sets GameOverMode and shows a win or loss by comparing Score with MinScore.
 */
using UnityEngine;
using System.Collections;

public class PianistMinigameManager : MonoBehaviour {

	public PianistUIManager UiManager;
	public PianistAudioManager AudioManager;
	string status;
	float timer = 33f;
	int score;
	int minScore = 3500;
	int combo;
	int reward;
	float toneSpeed = 6f;
	bool isTone;
	bool isTouchWithTone;
	bool isInGame;

	public string Status {
		get { return status; }
		set{ status = value; }
	}

	public float Timer {
		get { return timer; }
		set{ timer = value; }
	}

	public int Score {
		get{ return score; }
		set{ score = value; }
	}

	public int MinScore {
		get{ return minScore; } 
		set{ minScore = value; }
	}

	public int Combo {
		get{ return combo; }
		set{ combo = value; }
	}

	public int Reward {
		get{ return reward; }
		set{ reward = value; }
	}

	public float ToneSpeed {
		get{ return toneSpeed; }
		set{ toneSpeed = value; }
	}

	public bool IsTone {
		get{ return isTone; }
		set{ isTone = value; }
	}

	public bool IsTouchWithTone {
		get{ return isTouchWithTone; }
		set{ isTouchWithTone = value; }
	}
	
	void Start ()
	{
		Status = "HowToPlayQuestionMode";
		UiManager.SliderMusic.value = GetComponent<TemplateGameManager>().VolumeMusic;
		UiManager.SliderSound.value = GetComponent<TemplateGameManager>().VolumeSound;
		AudioManager.MusicSrc.volume = GetComponent<TemplateGameManager>().VolumeMusic;
		for (int q = 0; q < AudioManager.SoundSrc.Length; q++) {
			AudioManager.SoundSrc [q].volume = GetComponent<TemplateGameManager>().VolumeSound;
		}
	}

	void FixedUpdate ()
	{
		GameObject[] allTones = GameObject.FindGameObjectsWithTag ("Tone");
		for (int q = 0; q < allTones.Length; q++) {
			allTones[q].GetComponent<AudioSource>().volume = GetComponent<TemplateGameManager>().VolumeSound;
		}
		if (Status == "InGameMode" && !isInGame) {
			// isInGame is never reset in this class, so the countdown starts only once, even if
			// Status returns to InGameMode later.
			isInGame = true;
			StartCoroutine (CountDown ());
		}
	}

	IEnumerator CountDown ()
	{
		// In PauseMode the loop only yields a frame, so Timer freezes; any other status ends the
		// loop early and still leads to game over.
		while ((Status == "InGameMode" || Status == "PauseMode") && Timer > 0f) {
			if (Status == "InGameMode") {
				yield return new WaitForSeconds (1f);
				Timer--;
			}
			yield return null;
		}
		Status = "GameOverMode";
		// A score equal to MinScore counts as a win, for example 3500 against the default 3500.
		if (Score >= MinScore) {
			StartCoroutine (UiManager.ShowGameOver (true));
		} else {
			StartCoroutine (UiManager.ShowGameOver (false));
		}
	}
}
