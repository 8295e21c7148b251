/*
 * Runs the firefighter minigame's screens: an opening question, a step-by-step tutorial, pause,
 * and the game-over reward. Each screen is a chain of coroutines that wait for Animator fades with
 * WaitForSeconds. Every click handler acts only while isBtnEnable is true and clears it at once;
 * the coroutine it starts sets it again at the end, so a click during a fade does nothing.
 * Progress is shared with FireFighterMinigameScript through its Status string, Score and Timer,
 * which FixedUpdate polls to advance the tutorial, mark put-out fires and show the timer. After
 * the tutorial, ResetGame returns things to the question so the tutorial can be replayed or play
 * can begin.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FireFighterUIManager : MonoBehaviour
{
    /// <summary>
    /// Found by the "FireFighterMinigameManager" tag in Start; status, score, volume and sound all
    /// go through it.
    /// </summary>
    private FireFighterMinigameScript manager;

    public Animator BlackBox;
    public Animator TargetBlackBox;
    /// <summary>
    /// Five pairs of X sign animators, one pair per scored fire, played by FixedUpdate when Score
    /// reaches index + 1.
    /// </summary>
    public Animator[] LeftXSign = new Animator[5];
    public Animator[] RightXSign = new Animator[5];
    public Animator PopUpUIBackground;
    public GameObject Question;
    public GameObject NextBtn1;
    public GameObject NextBtn2;
    public GameObject NextBtn3;
    public GameObject NextBtn4;
    public GameObject NextBtn5;
    public GameObject Description;
    public Animator FadeUIBackground;
    public Animator HowToPlayAnimationDescription;
    public Animator FadeHowToPlayAnimationDescription;
    public Text TxtAnimationDescription;
    public Text TimerUI;
    public GameObject GameOverObj;
    public Text GameOverTitle;
    public Text GameOverDescription;
    public Text GameOverReward;

    /// <summary>
    /// Starts false, so no button works until HowToPlayQuestion1 finishes its fades.
    /// </summary>
    private bool isBtnEnable;
    /// <summary>
    /// Turned on at the end of tutorial step 5 after its text is typed, and exposed through
    /// IsCaliberEnable.
    /// </summary>
    private bool isCaliberEnable;
    /// <summary>
    /// Makes the center-circle check in FixedUpdate run its step once per tutorial run; ResetGame
    /// clears it.
    /// </summary>
    private bool isCaliberCenterDone;
    /// <summary>
    /// One flag per X sign pair, so each pair's trigger is sent only once until ResetGame.
    /// </summary>
    private bool[] isXSign = new bool[5];

    public WaterCaliber Water;
    public FiresScript TutorialFire;
    public Animator Background;
    public Animator PauseMenuUI;
    public Slider SliderMusic;
    public Slider SliderSound;

    /// <summary>
    /// Timer value saved when pausing and written back on resume.
    /// </summary>
    private int tempTime;
    private bool isSoundSettingPlay;
    private TextMesh currCharText;
    /// <summary>
    /// Tutorial lines shown in order by the HowToPlayDescription coroutines; Start replaces entries
    /// 3 and 4 on Windows and in the editor.
    /// </summary>
    private string[] DescriptionText = { "As you can see, that building is on fire",
                                         "Your job is to extinguish all of fires in that building",
                                         "You need to extinguish them before time run out",
                                         "Try to move your device to move the water spray to that circle is on the center your screen",
                                         "Try to tilt your device to move the water spray to that fire",
                                         "Try to hold that position so the fire extinguished by water spray",
                                         "Good Job, You're just extinguished a fire",
                                         "Try to do the same for the rest of fire until all fire is extinguished"};
    private string GameOverWinTitle = "Good Job, Heroes";
    private string GameOverLoseTitle = "Still not enough";
    private string GameOverWinDescription = "Firefighters never die, they just burn forever in the hearts of the people whose lives they saved";
    private string GameOverLoseDescription = "Hopefully fire won't burn them";
    /// <summary>
    /// Seconds between typed characters. A coroutine resumes at most once per frame, so the real
    /// rate is at most one character per frame.
    /// </summary>
    private float textSpeed = 0.01f;

    public bool IsCaliberEnable
    {
        get { return isCaliberEnable; }
        set { isCaliberEnable = value; }
    }
    public TextMesh CurrCharText
    {
        get { return currCharText; }
        set { currCharText = value; }
    }

    void Start()
    {
        manager = GameObject.FindGameObjectWithTag("FireFighterMinigameManager").GetComponent<FireFighterMinigameScript>();

        // On Windows players, Windows Store x86/x64 players and the Windows editor, the two
        // motion-control lines are replaced with keyboard and plain wording.
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64||
            Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WindowsEditor)
        {
            DescriptionText[3] = "Try to move the water spray using 'w', 'a', 's', 'd' to that circle is on the center your screen";
            DescriptionText[4] = "Try to move the water spray to that fire";
        }

        // Everything starts hidden; the coroutines show each piece when its step comes.
        HowToPlayAnimationDescription.gameObject.SetActive(false);
        Question.SetActive(false);
        Description.SetActive(false);
        GameOverObj.SetActive(false);
        NextBtn1.SetActive(false);
        NextBtn2.SetActive(false);
        NextBtn3.SetActive(false);
        NextBtn4.SetActive(false);
        NextBtn5.SetActive(false);

        TxtAnimationDescription.text = string.Empty;

        StartCoroutine(HowToPlayQuestion1());
    }

    void FixedUpdate()
    {
        // Only in the tutorial: once the water reaches the center circle, the target's collider is
        // turned off and step 6 begins, one time per run.
        if (Water.IsCenter && !isCaliberCenterDone && manager.Status == "HowToPlayDescriptionMode")
        {
            TargetBlackBox.GetComponent<Collider2D>().enabled = false;
            isCaliberCenterDone = true;
            StartCoroutine(HowToPlayDescription6());
        }

        // With Score 3, only i = 2 matches: LeftXSign[2] and RightXSign[2] get "IsXSign", and
        // Background gets "3Fade". The tutorial fire adds to Score too, so its first X shows
        // during the tutorial until ResetGame clears it.
        for(int i=0; i<isXSign.Length; i++)
        {
            if(manager.Score==(i+1) && !isXSign[i])
            {
                isXSign[i] = true;
                LeftXSign[i].SetTrigger("IsXSign");
                RightXSign[i].SetTrigger("IsXSign");
                Background.SetTrigger((i + 1) + "Fade");
            }
        }

        // Timer text updates only in play, so while paused it keeps the value written by
        // WaitForPause.
        if (manager.Status == "InGameMode")
        {
            TimerUI.text = manager.Timer + " s";
        }
    }

    // If the sound song slider is changed, this function will be called
    public void ChangeSound()
    {
        // Slider changes count only while paused: they are saved on TemplateGameManager and
        // applied to the music source and every sound source.
        if (manager.Status == "PauseMode")
        {
            // Changes both music and sound volume
            manager.GetComponent<TemplateGameManager>().VolumeMusic = manager.UiManager.SliderMusic.value;
            manager.GetComponent<TemplateGameManager>().VolumeSound = manager.UiManager.SliderSound.value;
            manager.AudioManager.MusicSrc.volume = manager.GetComponent<TemplateGameManager>().VolumeMusic;
            for (var i = 0; i < manager.AudioManager.SoundSrc.Length; i++)
                manager.AudioManager.SoundSrc[i].volume = manager.GetComponent<TemplateGameManager>().VolumeSound;
        }
    }

    public void PlayChangeSound()
    {
        // Plays the button clip as slider feedback, also only while paused.
        if (manager.Status == "PauseMode")
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
        }
    }

    public void ClickPauseBtn()
    {
        // Pause works only during play, not in the tutorial or at game over.
        if(isBtnEnable && manager.Status == "InGameMode")
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(WaitForPause());
        }
    }

    public void ClickBackPauseBtn()
    {
        if (isBtnEnable && manager.Status == "PauseMode")
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            // Time scale goes back to 1 before the coroutine starts, since WaitForSeconds uses
            // scaled time and would never finish at 0.
            Time.timeScale = 1f;
            StartCoroutine(WaitForBackPause());
        }
    }

    IEnumerator WaitForPause()
    {
        // Saves the timer so resuming can restore it. The timer text is set here because
        // FixedUpdate stops refreshing it once Status is "PauseMode".
        tempTime = manager.Timer;
        manager.Status = "PauseMode";
        TimerUI.text = manager.Timer + " s";
        BlackBox.SetTrigger("HalfFirstFadeIn");
        yield return new WaitForSeconds(0.5f);
        PauseMenuUI.SetTrigger("Show");
        yield return new WaitForSeconds(0.5f);
        isBtnEnable = true;
        // Time stops only after both half-second waits, which could not finish at a time scale of
        // 0.
        Time.timeScale = 0;
    }

    IEnumerator WaitForBackPause()
    {
        BlackBox.SetTrigger("HalfLastFadeOut");
        PauseMenuUI.SetTrigger("Hide");
        yield return new WaitForSeconds(1f);
        isBtnEnable = true;
        // Status returns to play only after the one-second hide animations, and then the saved
        // timer value is written back.
        manager.Status = "InGameMode";
        manager.Timer = tempTime;
    }

    /// <summary>
    /// Returns the tutorial to its start so it can run again. Score goes to 0, which FixedUpdate
    /// needs to replay the X signs; the center and caliber flags clear; and the tutorial fire is
    /// back at full health and opacity.
    /// </summary>
    private void ResetGame()
    {
        manager.Score = 0;

        // The target object is turned off and on; then its collider, turned off by the center
        // check in FixedUpdate, is enabled again.
        TargetBlackBox.gameObject.SetActive(false);
        TargetBlackBox.gameObject.SetActive(true);
        TargetBlackBox.GetComponent<Collider2D>().enabled = true;
        isCaliberEnable = false;
        isCaliberCenterDone = false;
        Background.SetTrigger("Back");
        Water.IsCenter = false;
        
        // Each X sign pair gets "IsNoXSign" and its flag clears, so the next score shows it again.
        for (int i = 0; i < isXSign.Length; i++)
        {
            isXSign[i] = false;
            LeftXSign[i].SetTrigger("IsNoXSign");
            RightXSign[i].SetTrigger("IsNoXSign");
        }

        TutorialFire.Health = 100;
        TutorialFire.GetComponent<Collider2D>().enabled = true;
        TutorialFire.IsExtinguish = false;

        // Stops the sound source that ClickNextBtn3 started for the tutorial.
        manager.AudioManager.SoundSrc[3].Stop();
    }

    // Function for starting the how to play question
    IEnumerator HowToPlayQuestion1()
    {

        // Each fade gets one second before the next begins; isBtnEnable turns on only after the
        // question is fully shown.
        BlackBox.SetTrigger("HalfFirstFadeOut");
        yield return new WaitForSeconds(1f);
        PopUpUIBackground.SetTrigger("FadeIn");
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        Question.SetActive(true);
        FadeUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        isBtnEnable = true;
    }

    public void ClickYesQuestionButton()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isBtnEnable = false;
            // Status moves to tutorial mode here, which the center check in FixedUpdate requires.
            manager.Status = "HowToPlayDescriptionMode";
            StartCoroutine(HowToPlayDescription1());
        }
    }

    // Function for preparing the Tutorial Description Part 1
    IEnumerator HowToPlayDescription1()
    {
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        Question.SetActive(false);
        Description.SetActive(true);
        FadeUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        isBtnEnable = true;
    }

    // Click Next Button in the tutorial
    public void ClickNextButton()
    {
        if(isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription2());
        }
    }

    // Function for preparing the Tutorial Description Part 2
    IEnumerator HowToPlayDescription2()
    {
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        Question.SetActive(false);
        Description.SetActive(false);

        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");
        BlackBox.SetTrigger("HalfLastFadeOut");
        yield return new WaitForSeconds(1f);

        TargetBlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("BuildingAnim");
        yield return new WaitForSeconds(3f);

        HowToPlayAnimationDescription.gameObject.SetActive(true);
        HowToPlayAnimationDescription.transform.localPosition = new Vector3(-0.85f, 0.03f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        
        yield return new WaitForSeconds(1f);

        string text = DescriptionText[0];
        TxtAnimationDescription.text = string.Empty;
        // Typewriter loop: one character is added per wait until the text matches, so a
        // 40-character line takes 40 waits. The same loop repeats in the later steps.
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }

        // Each step ends by showing its own Next button, whose handler starts the following step.
        NextBtn1.SetActive(true);
        isBtnEnable = true;
    }

    // Click Next Button in the tutorial
    public void ClickNextBtn1()
    {
        if(isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription3());
        }
    }

    // Function for preparing the Tutorial Description Part 3
    IEnumerator HowToPlayDescription3()
    {

        NextBtn1.SetActive(false);

        string text = DescriptionText[1];
        TxtAnimationDescription.text = string.Empty;
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }

        NextBtn2.SetActive(true);
        isBtnEnable = true;
    }

    // Click Next Button in the tutorial
    public void ClickNextBtn2()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription4());
        }
    }

    // Function for preparing the Tutorial Description Part 4
    IEnumerator HowToPlayDescription4()
    {
        NextBtn2.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TimeAnim");
        yield return new WaitForSeconds(2f);

        HowToPlayAnimationDescription.gameObject.SetActive(true);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");

        yield return new WaitForSeconds(1f);

        string text = DescriptionText[2];
        TxtAnimationDescription.text = string.Empty;
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }

        NextBtn3.SetActive(true);
        isBtnEnable = true;
    }

    // Click Next Button in the tutorial
    public void ClickNextBtn3()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            // Starts sound source 3 together with the button clip; ResetGame and ShowGameOver stop
            // it.
            manager.AudioManager.SoundSrc[3].Play();
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription5());
        }
    }

    // Function for preparing the Tutorial Description Part 5
    IEnumerator HowToPlayDescription5()
    {
        NextBtn3.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        TargetBlackBox.SetTrigger("CaliberAnim");

        yield return new WaitForSeconds(2f);

        // Moves the text box lower for this step; step 6 moves it again.
        HowToPlayAnimationDescription.transform.localPosition = new Vector3(-0.85f, -3.26f, 0);
        HowToPlayAnimationDescription.gameObject.SetActive(true);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");

        yield return new WaitForSeconds(1f);

        string text = DescriptionText[3];
        TxtAnimationDescription.text = string.Empty;
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        // This step has no Next button: it ends by enabling the caliber, and FixedUpdate starts
        // step 6 when the water reaches the center.
        isCaliberEnable = true;
    }

    // Function for preparing the Tutorial Description Part 6
    IEnumerator HowToPlayDescription6()
    {
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        TargetBlackBox.SetTrigger("FireExAnim");
        yield return new WaitForSeconds(1f);

        HowToPlayAnimationDescription.transform.localPosition = new Vector3(0.92f, 1.3f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        FadeHowToPlayAnimationDescription.transform.localPosition = new Vector3(0.92f, 1.3f, 0);
        FadeHowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        FadeHowToPlayAnimationDescription.SetTrigger("FadeOut");

        // Polled every frame until the tutorial fire is out. It shows the hold hint (entry 5)
        // while water touches the fire and the aim hint (entry 4) otherwise.
        while(!TutorialFire.IsExtinguish)
        {
            if (Water.IsCollideFire)
            {
                TxtAnimationDescription.text = DescriptionText[5];
            }
            else
            {
                TxtAnimationDescription.text = DescriptionText[4];
            }
            yield return null;
        }

        string text = DescriptionText[6];
        TxtAnimationDescription.text = string.Empty;
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }

        NextBtn4.SetActive(true);
        isBtnEnable = true;
    }

    public void ClickNextBtn4()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription7());
        }
    }

    // Function for preparing the Tutorial Description Part 7
    IEnumerator HowToPlayDescription7()
    {
        NextBtn4.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");

        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("FireCountAnim");
        yield return new WaitForSeconds(1f);

        HowToPlayAnimationDescription.SetTrigger("FadeIn");

        yield return new WaitForSeconds(1f);

        string text = DescriptionText[7];
        TxtAnimationDescription.text = string.Empty;
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }

        NextBtn5.SetActive(true);
        isBtnEnable = true;
    }

    public void ClickNextBtn5()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription8());
        }
    }

    // Function for preparing the Tutorial Description Final Part
    IEnumerator HowToPlayDescription8()
    {
        NextBtn5.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");

        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("FadeOut");

        yield return new WaitForSeconds(1f);

        BlackBox.SetTrigger("HalfFirstFadeIn");

        yield return new WaitForSeconds(1f);

        PopUpUIBackground.SetTrigger("FadeIn");
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);

        Question.SetActive(true);
        FadeUIBackground.SetTrigger("FadeOut");
        // The question's text changes to ask about repeating the tutorial, and stays that way for
        // all later visits.
        Question.transform.FindChild("Description").GetComponent<Text>().text = "Do you still want to learn the tutorial?";

        yield return new WaitForSeconds(1f);

        // Status and reset are applied only after the question is shown again; isBtnEnable comes
        // last, so no answer can be clicked mid-reset.
        manager.Status = "HowToPlayQuestionMode";
        ResetGame();

        Vector3 tempPos = Water.transform.position;
        // Puts the water spray back at its tutorial start position, keeping its z.
        tempPos.x = -8.71f;
        tempPos.y = -5.95f;
        Water.transform.position = tempPos;
        isBtnEnable = true;
    }

    public void ClickNoQuestionButton()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(PreInGame());
        }
    }

    IEnumerator PreInGame()
    {
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);

        Question.SetActive(false);

        // PreparationInGame must run first, since it picks CurrChar, whose nested first children
        // hold the TextMesh.
        manager.PreparationInGame();
        CurrCharText = manager.CurrChar.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<TextMesh>();

        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");

        yield return new WaitForSeconds(1f);

        BlackBox.SetTrigger("HalfLastFadeOut");

        yield return new WaitForSeconds(1f);

        // Setting "InGameMode" makes the minigame's FixedUpdate start CountDown.
        manager.Status = "InGameMode";

        // Water starts at x = -6.22 and at this object's own y.
        Water.transform.position = new Vector3(-6.22f, transform.position.y, 0);
        manager.AudioManager.SoundSrc[3].Play();

        isBtnEnable = true;
    }

    /// <summary>
    /// Started by the minigame on a win (Score 5) or when the timer runs out with a lower score. It
    /// adds 2 to RealisticValue, stops sound sources 2 and 3, and fills the popup: a win sets
    /// Reward to 120 and a loss to 60, shown with "Dc".
    /// </summary>
    public IEnumerator ShowGameOver(bool isWin)
    {
        manager.GetComponent<TemplateGameManager>().RealisticValue += 2;
        manager.AudioManager.SoundSrc[3].Stop();
        manager.AudioManager.SoundSrc[2].Stop();
        BlackBox.SetTrigger("HalfFirstFadeIn");

        yield return new WaitForSeconds(1f);
        PopUpUIBackground.SetTrigger("FadeIn");
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        GameOverObj.SetActive(true);

        if (isWin)
        {
            manager.Reward = 120;
            GameOverTitle.text = GameOverWinTitle;
            GameOverDescription.text = GameOverWinDescription;
            GameOverReward.text = "This is your reward:\n" + manager.Reward + " Dc";
        }
        else
        {
            manager.Reward = 60;
            GameOverTitle.text = GameOverLoseTitle;
            GameOverDescription.text = GameOverLoseDescription;
            GameOverReward.text = "This is your reward:\n" + manager.Reward + " Dc";
        }
        FadeUIBackground.SetTrigger("FadeOut");

        yield return new WaitForSeconds(1f);
        isBtnEnable = true;
    }

    public void ClickTakeReward()
    {
        if(isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            // The Reward set by ShowGameOver is added to Money, and entry 3 of
            // UnlockJobArchievement goes up by one per claim.
            manager.GetComponent<TemplateGameManager>().Money += manager.Reward;
            manager.GetComponent<TemplateGameManager>().UnlockJobArchievement[3]++;
            manager.GetComponent<TemplateGameManager>().CurrJob = "Fire Fighter";
            StartCoroutine(TakeReward());
        }
    }

    IEnumerator TakeReward()
    {
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        GameOverObj.SetActive(false);
        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");
        // Clears any pending "FadeIn" so it cannot replay the popup after this fade out.
        PopUpUIBackground.ResetTrigger("FadeIn");

        yield return new WaitForSeconds(1f);
        BlackBox.SetTrigger("HalfLastFadeIn");

        yield return new WaitForSeconds(1f);
        // The object named "EventSystem" in this scene is turned off just before "BlockB" is
        // loaded additively on top of it.
        GameObject.Find("EventSystem").SetActive(false);
        SceneManager.LoadSceneAsync("BlockB", LoadSceneMode.Additive);
    }
}
