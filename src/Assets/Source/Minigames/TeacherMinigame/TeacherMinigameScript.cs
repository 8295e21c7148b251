using UnityEngine;
using System.Collections;

/// <summary>
/// Owns game status, timer, score and reward. Status is a plain string compared literally in all
/// three scripts, so a renamed mode must be changed everywhere.
/// </summary>
public class TeacherMinigameScript : MonoBehaviour {
    // Public property that hold reference for other script
    public TeacherPopUpUiScript             UiManager;      // Holding the UI manager script
    public TeacherAudioScript               AudioManager;   // Holding the audio manager script

    // Main status of the game
    private string                          status;         // Holding the status of the game
    private int                             score;          // Holding the score of the game
    private int                             reward;         // Holding the reward of the game

    // Other property
    public TeacherMinigameCharacterScript[] Character;      // Holding all available character in game
    private bool                            isInGame;       // The parameter to prevent CountDown get call every time
    /// <summary>
    /// Seconds of play. CountDown takes one per second spent in InGameMode, so 50 gives 50 s of
    /// active play.
    /// </summary>
    private int                             timer   = 50;   // The timer of the game

    // Public method for accessing private property
    public string                   Status              { get{ return status;      } set{ status = value;      } }
    public int                      Timer               { get{ return timer;       } set{ timer = value;       } }
    public int                      Score               { get{ return score;       } set{ score = value;       } }
    public int                      Reward              { get{ return reward;      } set{ reward = value;      } }

    // The method that will be call at start
	private void Start () {
        // Set default status
        Status = "HowToPlayQuestionMode";

        // Change setting
        UiManager.SliderMusic.value = gameObject.GetComponent<TemplateGameManager>().VolumeMusic;
        // Volumes are read from the TemplateGameManager on this same object, which must be
        // present.
        UiManager.SliderSound.value = gameObject.GetComponent<TemplateGameManager>().VolumeSound;
        AudioManager.MusicSrc.volume = gameObject.GetComponent<TemplateGameManager>().VolumeMusic;
        for(int a = 0 ; a < AudioManager.SoundSrc.Length ; a++){
            AudioManager.SoundSrc[a].volume = gameObject.GetComponent<TemplateGameManager>().VolumeSound;
        }

        // Start the pop up UI tutorial
        UiManager.ShowHowToPlayQuestion();
	}

    // The method to Play in game
    public void PlayTheGame(){
        // Check if status is InGameMode and the game hasn't started yet, then it will call CountDown
        if(Status == "InGameMode" && !isInGame){
            // isInGame stops a second call from starting extra countdown and sleep coroutines.
            isInGame = true;
            StartCoroutine(PreparationInGame());
            StartCoroutine(CountDown());
        }
    }

    // The method to randomize character to sleep every 1-6 seconds interval
    private IEnumerator PreparationInGame(){
        // Only the timer is checked, not the mode. While paused, timeScale is 0, so the scaled
        // wait below holds until play resumes.
        while(timer > 0){
            float delay = Random.Range(1f, 6f);
            yield return new WaitForSeconds(delay);
            int index = 0;
            do{
                // This retries once per frame until an awake character comes up, so if all are
                // asleep it waits here until one is woken. Character must not be empty, or index 0
                // is out of range.
                index = Random.Range(0, Character.Length);
                yield return null;
            }while(Character[index].IsSleep);
            StartCoroutine(Character[index].SleepAnimation());
        }
    }

    // The method that will count the timer by decreasing 1s every second
    private IEnumerator CountDown(){
        // In PauseMode the loop only yields each frame. Any other mode ends the game at once.
        while((status == "InGameMode" || status == "PauseMode") && timer > 0){
            if(status == "InGameMode"){
                yield return new WaitForSeconds(1);
                timer--;
            }
            yield return null;
        }

        // Set status to GameOverMode
        status = "GameOverMode";

        // Check what reward will be given to player
        if(Score * 100 / 250 > 100){
            StartCoroutine(UiManager.ShowGameOver(true));
        }else{
            StartCoroutine(UiManager.ShowGameOver(false));
        }
    }
}
