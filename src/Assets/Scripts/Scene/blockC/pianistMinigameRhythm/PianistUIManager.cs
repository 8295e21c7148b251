/*
 * Runs the UI side of a piano rhythm minigame: an optional step-by-step tutorial, the in-game
 * score, combo and timer display, a pause menu with volume sliders, and the game-over reward
 * screen. Control moves through a chain of coroutines. Each public Click handler checks and clears
 * the shared isBtnEnable gate, starts the next coroutine, and that coroutine plays its animator
 * triggers with fixed waits before setting the gate back to true. The phase string in
 * manager.Status decides which handlers and FixedUpdate branches act. The pause menu sets
 * Time.timeScale to zero, and the game-over flow ends by loading the BlockC scene additively.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PianistUIManager : MonoBehaviour
{
    /// <summary>
    /// Found by tag in Start, and read or written by nearly every method here, so any call before
    /// Start has run would hit a null reference.
    /// </summary>
    private PianistMinigameManager manager;

    public Animator BlackBox;
    public Animator TargetBlackBox;
    public Animator PopUpUIBackground;
    public GameObject Question;
    public GameObject NextBtn1;
    public GameObject NextBtn2;
    public GameObject NextBtn3;
    public GameObject NextBtn4;
    public GameObject NextBtn5;
    public GameObject NextBtn6;
    public GameObject NextBtn7;
    public GameObject NextBtn8;
    public GameObject NextBtn9;
    public GameObject Description;
    public Animator FadeUIBackground;
    public Animator HowToPlayAnimationDescription;
    public Animator FadeHowToPlayAnimationDescription;
    public Text TxtAnimationDescription;
    public Text ScoreUI;
    public Text ComboUI;
    /// <summary>
    /// Tutorial lines, used in order: index 0 is typed out by HowToPlayDescription2, and each later
    /// coroutine up to HowToPlayDescription11 types the next index, ending at 9.
    /// </summary>
    private string[] DescriptionText = new string[10] {
        "As you can see, there are several button on bottom of the screen",
        "Some times box will appear, this is called tone",
        "When tone reach button, you need to touch that button to make a sound",
        "Try to touch this button",
        "Nice, what a great sound you make there",
        "When you do it at the right time, there will be great alert appear",
        "But if you miss it, miss alert will appear",
        "Do the best as you can and beat the score",
        "You will know when music will stop with this timer",
        "The combo show your chain combo you make"
    };
    public GameObject GameOverObj;
    public Text GameOverTitle;
    public Text GameOverDescription;
    public Text GameOverReward;
    private string GameOverWinTitle = "What a great music";
    private string GameOverLoseTitle = "Need to practice more";
    private string GameOverWinDescription = "Life is like a piano. What you get out of it depends on how you play it.";
    private string GameOverLoseDescription = "Do not give up, believe in yourself.";
    /// <summary>
    /// Delay in seconds between typed characters. A WaitForSeconds cannot finish in less than one
    /// frame, so in practice the speed is at most one character per frame.
    /// </summary>
    private float textSpeed = 0.01f;
    /// <summary>
    /// Shared input gate for every Click handler. It is cleared when a click is accepted and set
    /// again only when the started coroutine finishes, so repeated clicks during a transition
    /// cannot start overlapping coroutines.
    /// </summary>
    private bool isBtnEnable;

    private bool isToneMid;
    /// <summary>
    /// The four tone flags below are plain public switches for the tutorial tone. ResetGame clears
    /// all four, HowToPlayDescription5 sets isButtonEnable, and FixedUpdate consumes IsToneFinish.
    /// </summary>
    public bool IsToneMid
    {
        get
        {
            return isToneMid;
        }
        set
        {
            isToneMid = value;
        }
    }
    private bool isToneEnable;
    public bool IsToneEnable
    {
        get
        {
            return isToneEnable;
        }
        set
        {
            isToneEnable = value;
        }
    }
    private bool isButtonEnable;
    public bool IsButtonEnable
    {
        get
        {
            return isButtonEnable;
        }
        set
        {
            isButtonEnable = value;
        }
    }
    private bool isToneFinish;
    public bool IsToneFinish
    {
        get
        {
            return isToneFinish;
        }
        set
        {
            isToneFinish = value;
        }
    }
    public ToneScript TutorialTone;
    public Animator AlertObj;
    public Sprite GreatSprite;
    public Sprite MissSprite;
    public Text TxtTimer;
    public Text TxtScore;
    public Text TxtCombo;
    public Transform TimerObj;
    /// <summary>
    /// Full duration taken from manager.Timer in Start. It is the denominator for the timer bar
    /// scale.
    /// </summary>
    private float maxTimer;
    public Animator PauseMenuUI;
    public Slider SliderMusic;
    public Slider SliderSound;
    /// <summary>
    /// Timer value saved when the game is paused and written back to manager.Timer on resume.
    /// </summary>
    private float tempTime;
    private bool isSoundSettingPlay;
    public TextMesh[] TextBtn = new TextMesh[3];

    // Use this for initialization
    private void Start()
    {
        // Requires exactly one object tagged PianistMinigameManager that has that component.
        // Otherwise GetComponent is called on null and Start throws.
        manager = GameObject.FindGameObjectWithTag("PianistMinigameManager").GetComponent<PianistMinigameManager>();

        //mobile
        if (Application.platform != RuntimePlatform.WindowsPlayer &&
            Application.platform != RuntimePlatform.WSAPlayerX64 &&
            Application.platform != RuntimePlatform.WSAPlayerX86 &&
            Application.platform != RuntimePlatform.WindowsEditor)
        {
            for (int i = 0; i < TextBtn.Length; ++i)
            {
                TextBtn[i].gameObject.SetActive(false);
            }
        }

        // The tutorial panels, question box, game-over panel and all nine Next buttons start
        // hidden, and the coroutines reveal them one at a time.
        HowToPlayAnimationDescription.gameObject.SetActive(false);
        Question.SetActive(false);
        Description.SetActive(false);
        GameOverObj.SetActive(false);

        NextBtn1.SetActive(false);
        NextBtn2.SetActive(false);
        NextBtn3.SetActive(false);
        NextBtn4.SetActive(false);
        NextBtn5.SetActive(false);
        NextBtn6.SetActive(false);
        NextBtn7.SetActive(false);
        NextBtn8.SetActive(false);
        NextBtn9.SetActive(false);

        TxtAnimationDescription.text = string.Empty;

        // The timer bar width is Timer * 3 / maxTimer. Since maxTimer equals Timer here, the bar
        // starts at scale 3; with maxTimer 60 and 30 s left it would be 1.5. A maxTimer of zero
        // would divide by zero.
        maxTimer = manager.Timer;
        TxtCombo.text = manager.Combo.ToString();
        TxtTimer.text = manager.Timer + "s";
        TxtScore.text = manager.Score + " / " + manager.MinScore;
        Vector3 localScale = TimerObj.transform.localScale;
        localScale.x = manager.Timer * 3 / maxTimer;
        TimerObj.transform.localScale = localScale;

        // Every session opens with the question of whether to play the tutorial.
        StartCoroutine(HowToPlayQuestion1());
    }

    /// <summary>
    /// FixedUpdate runs on the physics step and stops while Time.timeScale is zero, so the HUD
    /// stays frozen while the pause menu is up.
    /// </summary>
    private void FixedUpdate()
    {
        //In Tutorial Mode - Description6
        if (IsToneFinish && manager.Status == "HowToPlayDescriptionMode")
        {
            IsToneFinish = false;
            StartCoroutine(HowToPlayDescription6());
        }

        //In InGame Mode
        if (manager.Status == "InGameMode")
        {
            TxtCombo.text = manager.Combo.ToString();
            TxtTimer.text = manager.Timer + " s";
            TxtScore.text = manager.Score + " / " + manager.MinScore;
            Vector3 localScale = TimerObj.transform.localScale;
            localScale.x = manager.Timer * 3 / maxTimer;
            TimerObj.transform.localScale = localScale;
        }
    }

    /// <summary>
    /// Only acts in PauseMode. Slider values are first stored in TemplateGameManager, then applied
    /// to the music source and to every sound source, so the stored settings and the live volumes
    /// match.
    /// </summary>
    public void ChangeSound()
    {
        if (manager.Status == "PauseMode")
        {
            manager.GetComponent<TemplateGameManager>().VolumeMusic = manager.UiManager.SliderMusic.value;
            manager.GetComponent<TemplateGameManager>().VolumeSound = manager.UiManager.SliderSound.value;
            manager.AudioManager.MusicSrc.volume = manager.GetComponent<TemplateGameManager>().VolumeMusic;
            for (int i = 0; i < manager.AudioManager.SoundSrc.Length; ++i)
            {
                manager.AudioManager.SoundSrc[i].volume = manager.GetComponent<TemplateGameManager>().VolumeSound;
            }
        }
    }

    public void PlayChangeSound()
    {
        if (manager.Status == "PauseMode")
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
        }
    }

    /// <summary>
    /// Pausing is only accepted in InGameMode, so the pause button does nothing during the tutorial
    /// or game over.
    /// </summary>
    public void ClickPauseBtn()
    {
        if (isBtnEnable && manager.Status == "InGameMode")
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
            // timeScale goes back to 1 before the coroutine starts, because WaitForSeconds uses
            // scaled time and would never finish while the game is paused.
            Time.timeScale = 1;
            StartCoroutine(WaitForBackPause());
        }
    }

    private IEnumerator WaitForPause()
    {
        // The timer is captured before the status changes, and the bar is redrawn here because
        // FixedUpdate stops updating the HUD once the status leaves InGameMode.
        tempTime = manager.Timer;
        manager.Status = "PauseMode";
        
        TxtTimer.text = tempTime + " s";
        Vector3 tempScale = TimerObj.transform.localScale;
        tempScale.x = tempTime * 3 / maxTimer;
        TimerObj.transform.localScale = tempScale;

        BlackBox.SetTrigger("HalfFirstFadeIn");
        // These waits count scaled time, so they still run for their full second before timeScale
        // is set to zero at the end.
        yield return new WaitForSeconds(0.5f);
        PauseMenuUI.SetTrigger("Show");
        yield return new WaitForSeconds(0.5f);
        isBtnEnable = true;
        Time.timeScale = 0;
    }

    /// <summary>
    /// After the 1 s hide animation the game resumes. manager.Timer is set back to the value saved
    /// in WaitForPause, so any change made to it during the pause transitions is dropped.
    /// </summary>
    private IEnumerator WaitForBackPause()
    {
        BlackBox.SetTrigger("HalfLastFadeOut");
        PauseMenuUI.SetTrigger("Hide");
        yield return new WaitForSeconds(1f);
        isBtnEnable = true;
        manager.Status = "InGameMode";
        manager.Timer = tempTime;
    }

    /// <summary>
    /// The input gate opens only after about 3 s, when the fade animations have finished and the
    /// question is fully shown.
    /// </summary>
    private IEnumerator HowToPlayQuestion1()
    {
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

    /// <summary>
    /// The Yes answer, used both at the start and at the repeat question after
    /// HowToPlayDescription12. It switches the status so that FixedUpdate watches for IsToneFinish.
    /// </summary>
    public void ClickYesQuestionButton()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            manager.Status = "HowToPlayDescriptionMode";
            StartCoroutine(HowToPlayDescription1());
        }
    }

    private IEnumerator HowToPlayDescription1()
    {
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        Question.SetActive(false);
        Description.SetActive(true);
        FadeUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        isBtnEnable = true;
    }

    /// <summary>
    /// Stops the music for the walkthrough. ResetGame starts it again if the tutorial loops back to
    /// the question.
    /// </summary>
    public void ClickNextButton()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            manager.AudioManager.MusicSrc.Stop();

            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription2());
        }
    }

    /// <summary>
    /// Fades out the popup, highlights the target area, then types DescriptionText[0]. The typing
    /// loop needs the text to start empty, which is why it is cleared at the top.
    /// </summary>
    private IEnumerator HowToPlayDescription2()
    {
        FadeUIBackground.SetTrigger("FadeIn");
        TxtAnimationDescription.text = string.Empty;
        yield return new WaitForSeconds(1f);
        Description.SetActive(false);
        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");
        BlackBox.SetTrigger("HalfLastFadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetButton");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.gameObject.SetActive(true);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, 0, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);

        string str = DescriptionText[0];
        int i = 0;
        // Adds one character per wait until the text equals the full line. For a 40-character line
        // this takes at least 40 waits of 0.01 s each.
        while (TxtAnimationDescription.text != str)
        {
            TxtAnimationDescription.text += str[i];
            i += 1;
            yield return new WaitForSeconds(textSpeed);
        }
        NextBtn1.SetActive(true);
        isBtnEnable = true;
    }

    public void ClickNextBtn1()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription3());
        }
    }

    private IEnumerator HowToPlayDescription3()
    {
        NextBtn1.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        // Moves the tutorial tone to its middle position and highlights it before explaining what
        // a tone is.
        TutorialTone.TutorialToneMid();
        TargetBlackBox.SetTrigger("TargetTone");
        yield return new WaitForSeconds(1f);
        // The description box is moved for each step so it does not cover the part that is
        // highlighted; here it goes down to y -3.53.
        HowToPlayAnimationDescription.transform.position = new Vector3(0, -3.53f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);

        string str = DescriptionText[1];
        int i = 0;
        while (TxtAnimationDescription.text != str)
        {
            TxtAnimationDescription.text += str[i];
            i += 1;
            yield return new WaitForSeconds(textSpeed);
        }
        NextBtn2.SetActive(true);
        isBtnEnable = true;
    }

    public void ClickNextBtn2()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription4());
        }
    }

    private IEnumerator HowToPlayDescription4()
    {
        NextBtn2.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetPlayButton");
        // Moves the tutorial tone to the bottom, level with the play button, while explaining that
        // the player must touch it.
        TutorialTone.TutorialToneBot();
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, 0, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);

        string str = DescriptionText[2];
        int i = 0;
        while (TxtAnimationDescription.text != str)
        {
            TxtAnimationDescription.text += str[i];
            i += 1;
            yield return new WaitForSeconds(textSpeed);
        }
        NextBtn3.SetActive(true);
        isBtnEnable = true;
    }

    public void ClickNextBtn3()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription5());
        }
    }

    /// <summary>
    /// Asks the player to touch the button. No Next button is shown here; instead isButtonEnable is
    /// set so the tutorial tone can be played. The tutorial continues only when IsToneFinish later
    /// triggers HowToPlayDescription6 from FixedUpdate.
    /// </summary>
    private IEnumerator HowToPlayDescription5()
    {
        NextBtn3.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        string str = DescriptionText[3];
        int i = 0;
        while (TxtAnimationDescription.text != str)
        {
            TxtAnimationDescription.text += str[i];
            i += 1;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        isButtonEnable = true;
    }

    /// <summary>
    /// Started only from FixedUpdate. It replaces the prompt in place, with no fade, and shows
    /// NextBtn4.
    /// </summary>
    private IEnumerator HowToPlayDescription6()
    {
        TxtAnimationDescription.text = string.Empty;

        string str = DescriptionText[4];
        int i = 0;
        while (TxtAnimationDescription.text != str)
        {
            TxtAnimationDescription.text += str[i];
            i += 1;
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

    private IEnumerator HowToPlayDescription7()
    {
        NextBtn4.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        // Highlights the alert object while the great alert is explained.
        TargetBlackBox.SetTrigger("TargetAlert");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, -1.02f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        string str = DescriptionText[5];
        int i = 0;
        while (TxtAnimationDescription.text != str)
        {
            TxtAnimationDescription.text += str[i];
            i += 1;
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

    private IEnumerator HowToPlayDescription8()
    {
        // Switches the alert image to the miss sprite so the next line describes what is on
        // screen. ResetGame sets it back to the great sprite.
        manager.UiManager.AlertObj.GetComponent<Image>().sprite = MissSprite;
        NextBtn5.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        string str = DescriptionText[6];
        int i = 0;
        while (TxtAnimationDescription.text != str)
        {
            TxtAnimationDescription.text += str[i];
            i += 1;
            yield return new WaitForSeconds(textSpeed);
        }

        NextBtn6.SetActive(true);
        isBtnEnable = true;
    }

    public void ClickNextBtn6()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription9());
        }
    }

    private IEnumerator HowToPlayDescription9()
    {
        // Hides the alert before the highlight moves on to the score.
        manager.UiManager.AlertObj.SetTrigger("FadeOut");
        NextBtn6.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetScore");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, 0, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);

        string str = DescriptionText[7];
        int i = 0;
        while (TxtAnimationDescription.text != str)
        {
            TxtAnimationDescription.text += str[i];
            i += 1;
            yield return new WaitForSeconds(textSpeed);
        }
        NextBtn7.SetActive(true);
        isBtnEnable = true;
    }

    public void ClickNextBtn7()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription10());
        }
    }

    private IEnumerator HowToPlayDescription10()
    {
        NextBtn7.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetTimer");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, 0, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);

        string str = DescriptionText[8];
        int i = 0;
        while (TxtAnimationDescription.text != str)
        {
            TxtAnimationDescription.text += str[i];
            i += 1;
            yield return new WaitForSeconds(textSpeed);
        }
        NextBtn8.SetActive(true);
        isBtnEnable = true;
    }

    public void ClickNextBtn8()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription11());
        }
    }

    private IEnumerator HowToPlayDescription11()
    {
        NextBtn8.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetCombo");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, 0, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);

        string str = DescriptionText[9];
        int i = 0;
        while (TxtAnimationDescription.text != str)
        {
            TxtAnimationDescription.text += str[i];
            i += 1;
            yield return new WaitForSeconds(textSpeed);
        }
        NextBtn9.SetActive(true);
        isBtnEnable = true;
    }

    public void ClickNextBtn9()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription12());
        }
    }

    /// <summary>
    /// The last tutorial step fades everything out and shows the Question box again with new text.
    /// The status changes to HowToPlayQuestionMode, and the tutorial state is reset, so Yes replays
    /// the tutorial and No starts the game.
    /// </summary>
    private IEnumerator HowToPlayDescription12()
    {
        NextBtn9.SetActive(false);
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
        // FindChild looks only at direct children, so the question object needs a child named
        // exactly Description with a Text component.
        Question.transform.FindChild("Description").GetComponent<Text>().text =
            "Do you still want to learn the tutorial?";
        yield return new WaitForSeconds(1f);
        manager.Status = "HowToPlayQuestionMode";
        ResetGame();
        isBtnEnable = true;
    }

    /// <summary>
    /// Restores the tutorial to how it was before the walkthrough: the tone is shown again at local
    /// y 6.34, the alert uses the great sprite, all four tone flags are cleared, and the music
    /// stopped by ClickNextButton plays again.
    /// </summary>
    private void ResetGame()
    {
        TutorialTone.gameObject.SetActive(true);
        Vector3 temp = TutorialTone.transform.localPosition;
        temp.y = 6.34f;
        TutorialTone.transform.localPosition = temp;
        manager.UiManager.AlertObj.GetComponent<Image>().sprite = GreatSprite;
        isToneMid = false;
        isToneEnable = false;
        isButtonEnable = false;
        isToneFinish = false;
        manager.AudioManager.MusicSrc.Play();
    }

    /// <summary>
    /// The No answer, accepted both at the first question and after a tutorial run. It stops the
    /// music before gameplay begins.
    /// </summary>
    public void ClickNoQuestionButton()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            manager.AudioManager.MusicSrc.Stop();
            isBtnEnable = false;
            StartCoroutine(PreInGame());
        }
    }

    /// <summary>
    /// The tutorial tone is hidden first so it cannot be played during the game. The status becomes
    /// InGameMode only after the roughly 3 s of fades, and from then on FixedUpdate refreshes the
    /// HUD.
    /// </summary>
    private IEnumerator PreInGame()
    {
        TutorialTone.gameObject.SetActive(false);
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        Question.SetActive(false);
        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        BlackBox.SetTrigger("HalfLastFadeOut");
        yield return new WaitForSeconds(1f);
        manager.Status = "InGameMode";
        isBtnEnable = true;
    }

    /// <summary>
    /// Only "great" and "miss" change the sprite. Any other string keeps the current sprite, and
    /// the Show trigger fires in every case.
    /// </summary>
    public void ShowAlert(string type)
    {
        if (type == "great")
        {
            AlertObj.GetComponent<Image>().sprite = GreatSprite;
        }
        else if (type == "miss")
        {
            AlertObj.GetComponent<Image>().sprite = MissSprite;
        }
        AlertObj.SetTrigger("Show");
    }

    /// <summary>
    /// Public coroutine that the caller has to run with StartCoroutine. ArtisticValue goes up by 2
    /// on each run, whether the player won or lost.
    /// </summary>
    public IEnumerator ShowGameOver(bool isWin)
    {
        manager.GetComponent<TemplateGameManager>().ArtisticValue += 2;

        BlackBox.SetTrigger("HalfFirstFadeIn");
        yield return new WaitForSeconds(1f);
        PopUpUIBackground.SetTrigger("FadeIn");
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        GameOverObj.SetActive(true);

        if (isWin)
        {
            // A win sets the reward to 150 and a loss to 75. The value is saved on the manager so
            // ClickTakeReward can add it to Money later. The win title uses a larger font size,
            // 135 instead of 123.
            manager.Reward = 150;
            GameOverTitle.fontSize = 135;
            GameOverTitle.text = GameOverWinTitle;
            GameOverDescription.text = GameOverWinDescription;
            GameOverReward.text = "This is your reward:\n" + manager.Reward + " Dc";
        }
        else
        {
            manager.Reward = 75;
            GameOverTitle.fontSize = 123;
            GameOverTitle.text = GameOverLoseTitle;
            GameOverDescription.text = GameOverLoseDescription;
            GameOverReward.text = "This is your reward:\n" + manager.Reward + " Dc";
        }

        FadeUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        isBtnEnable = true;
    }

    /// <summary>
    /// Applies the reward to the shared game state once, with the gate closed first: Money
    /// increases by manager.Reward, slot 4 of UnlockJobArchievement increases by one, and CurrJob
    /// is set.
    /// </summary>
    public void ClickTakeReward()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            manager.GetComponent<TemplateGameManager>().Money += manager.Reward;
            manager.GetComponent<TemplateGameManager>().UnlockJobArchievement[4]++;
            manager.GetComponent<TemplateGameManager>().CurrJob = "Pianist";
            StartCoroutine(TakeReward());
        }
    }

    private IEnumerator TakeReward()
    {
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        GameOverObj.SetActive(false);
        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");
        // Clears a FadeIn trigger that may still be pending, so it cannot replay the popup fade
        // after it has been hidden.
        PopUpUIBackground.ResetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        BlackBox.SetTrigger("HalfLastFadeIn");
        yield return new WaitForSeconds(1f);
        // The EventSystem object found by name is turned off before BlockC is loaded additively,
        // so this scene's UI stops taking input while both scenes are loaded. If no object has
        // that name, Find returns null and this line throws.
        GameObject.Find("EventSystem").SetActive(false);
        SceneManager.LoadSceneAsync("BlockC", LoadSceneMode.Additive);
    }
}
