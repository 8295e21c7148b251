/*
 * Holds the minigame's status string, score, timer and reward, which FireFighterUIManager reads
 * and writes to move between question, tutorial, play, pause and game over. Once the UI sets the
 * status to "InGameMode", FixedUpdate starts the one-second CountDown coroutine a single time. A
 * score of 5 ends the round as a win.
 */
using UnityEngine;
using System.Collections;

public class FireFighterMinigameScript : MonoBehaviour
{
    // Declaration of the variables
    public FireFighterUIManager UiManager;
    public FireFighterAudioScript AudioManager;

    private string status;
    private int score;
    private int reward;

    public FiresScript[] Fires;
    public GameObject[] Characters;

    private bool isInGame;
    /// <summary>
    /// Seconds left in a round; CountDown lowers it by one for each second of game time spent in
    /// "InGameMode".
    /// </summary>
    private int timer = 50;
    private GameObject currChar;

    // Getter Setter
    public string Status
    {
        get { return status; }
        set { status = value; }
    }
    public int Timer
    {
        get { return timer; }
        set { timer = value; }
    }
    public int Score
    {
        get { return score; }
        set { score = value; }
    }
    public int Reward
    {
        get { return reward; }
        set { reward = value; }
    }
    public GameObject CurrChar
    {
        get { return currChar; }
        set { currChar = value; }
    }

    // Use this for initialization
    void Start()
    {
        Status = "HowToPlayQuestionMode";

        // Set the music and sound volume
        UiManager.SliderMusic.value = GetComponent<TemplateGameManager>().VolumeMusic;
        UiManager.SliderSound.value = GetComponent<TemplateGameManager>().VolumeSound;
        AudioManager.MusicSrc.volume = GetComponent<TemplateGameManager>().VolumeMusic;
        for (var i = 0; i < AudioManager.SoundSrc.Length; i++)
            AudioManager.SoundSrc[i].volume = GetComponent<TemplateGameManager>().VolumeSound;

        // Characters stay hidden until PreparationInGame shows one.
        for (int i = 0; i < Characters.Length; i++)
        {
            Characters[i].transform.parent.gameObject.SetActive(false);
        }
    }

    void FixedUpdate()
    {
        if (Status == "InGameMode")
        {
            // This guard lets only one CountDown run, even though FixedUpdate runs many times.
            if(!isInGame)
            {
                isInGame = true;
                StartCoroutine(CountDown());
            }

            if(Score == 5)
            {
                status = "GameOverMode";
                StartCoroutine(UiManager.ShowGameOver(true));
                CurrChar.transform.FindChild("BubbleChatScale").gameObject.SetActive(false);
            }
        }
    }

    public void PreparationInGame()
    {
        // Characters and Fires share indexes. With chara = 2, Characters[2]'s parent is shown and
        // Fires[2] is hidden with its splash, while every other fire is shown.
        int chara = Random.Range(0, Characters.Length);
        for (int i = 0; i < Characters.Length; i++)
        {
            if (i==chara)
            {
                Characters[i].transform.parent.gameObject.SetActive(true);
                CurrChar = Characters[i].gameObject;
            }
            else
            {
                Characters[i].transform.parent.gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < Fires.Length; i++)
        {
            if (i == chara)
            {
                Fires[i].WaterSplash.SetActive(false);
                Fires[i].gameObject.SetActive(false);
            }
            else
            {
                Fires[i].gameObject.SetActive(true);
            }
        }
    }

    IEnumerator CountDown()
    {
        // Pause keeps the loop alive without counting down; any other status, such as
        // "GameOverMode" set by a win in FixedUpdate, ends it.
        while ((status == "InGameMode" || status == "PauseMode") && timer > 0)
        {
            if (status == "InGameMode")
            {
                yield return new WaitForSeconds(1f);
                timer--;
            }
            yield return null;
        }
        status = "GameOverMode";
        // A win has already shown its own game over, so only a loss (timer at 0 with Score below
        // 5) shows the losing screen here.
        if(Score < 5)
        {
            StartCoroutine(UiManager.ShowGameOver(false));
        }
    }
}
