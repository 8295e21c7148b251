/*
 * Runs the on-screen side of the programmer minigame: a step-by-step tutorial, the pause menu with
 * volume sliders, the live timer and answer counters, the game-over panel and the move to the next
 * scene. Most click handlers follow one pattern: check isBtnEnable, clear it, play a click sound
 * and start a coroutine. The coroutine fades panels, types out one line of DescriptionText, then
 * re-enables input and shows the next button. State is shared with ProgrammerMinigameManager
 * through its Status string ("HowToPlayDescriptionMode", "HowToPlayQuestionMode", "InGameMode",
 * "PauseMode"), Timer, answer counts and Reward. Start must locate that manager before FixedUpdate
 * or any handler runs. The tutorial loops back to the question panel, where "No" starts a round
 * via manager.SetGame, and ShowGameOver followed by ClickTakeReward ends it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ProgrammerUIManager : MonoBehaviour
{
    /// <summary>
    /// Looked up by tag in Start; almost every other member dereferences it, so it must exist in
    /// the scene with that tag.
    /// </summary>
    private ProgrammerMinigameManager manager;

    /// <summary>
    /// Full-screen overlay; its triggers dim the screen behind popups (HalfFirstFadeIn), undim it
    /// (HalfLastFadeOut) or cover it before leaving (HalfLastFadeIn).
    /// </summary>
    public Animator BlackBox;
    /// <summary>
    /// Tutorial highlight; each tutorial step fires a different trigger on it to spotlight one area
    /// (all code, left, right, a wrong spot, counters, timer).
    /// </summary>
    public Animator TargetBlackBox;
    public Animator PopUpUIBackground;
    public GameObject Question;
    /// <summary>
    /// Each NextBtnN is shown when one tutorial step finishes typing and hidden at the start of the
    /// following step; clicking NextBtnN runs HowToPlayDescription(N+1), except NextBtn6's step
    /// waits for ClickDiffBtn instead.
    /// </summary>
    public GameObject NextBtn1;
    public GameObject NextBtn2;
    public GameObject NextBtn3;
    public GameObject NextBtn4;
    public GameObject NextBtn5;
    public GameObject NextBtn6;
    public GameObject NextBtn7;
    public GameObject NextBtn8;
    public GameObject NextBtn9;
    public GameObject NextBtn10;
    public GameObject NextBtn11;
    public GameObject NextBtn12;
    public GameObject Description;
    public Animator FadeUIBackground;
    public Animator HowToPlayAnimationDescription;
    public Animator FadeHowToPlayAnimationDescription;
    public Text TxtAnimationDescription;
    public Text TimerUI;
    public Text RightUI;
    public Text WrongUI;
    public GameObject GameOverObj;
    public Text GameOverTitle;
    public Text GameOverDescription;
    public Text GameOverReward;
    /// <summary>
    /// Indexed by position: HowToPlayDescriptionN types entry N-1, so entries 0..12 map to steps
    /// 1..13; adding a line needs a matching coroutine and button.
    /// </summary>
    private string[] DescriptionText = { //0-12
        "As a programmer, you need to know the programming code","As you can see here, there are several text", "This is programming codes", "The left side consist of correct codes",
        "The right side consist of wrong codes", "You need to find all of the different type at both of this code", "Try to click this place to mark it",
        "Congratulation, you just mark the wrong code", "When you correctly mark the code, your right answer will be added", 
        "When the right answer is reach its maximum, you got your salary", 
        "But if you mark the place that has no different from both code, the wrong answer will be added", 
        "When the wrong answer is reach its maximum, you just got half of your salary", 
        "Remember, you got a time limit. Try to focus on find the different on each code" };

    private string GameOverWinTitle = "Great job";
    private string GameOverLoseTitle = "Not good enough";
    private string GameOverWinDescription = "Hard work beats talent when talent doesn't work hard";
    private string GameOverLoseDescription = "You can do it\nDon't give up";
    public Slider SliderMusic;
    public Slider SliderSound;
    public Animator PauseMenuUI;

    public GameObject[] Code = new GameObject[3];
    /// <summary>
    /// Start and ResetGame walk LeftButtonPos by its length and index RightButtonPos with the same
    /// i, so RightButtonPos must be at least as long; each entry's first child needs children
    /// "Sign1" and "Sign2" with Animators.
    /// </summary>
    public Transform[] LeftButtonPos = new Transform[3];
    public Transform[] RightButtonPos = new Transform[3];

    /// <summary>
    /// Input gate shared by most click handlers; false until the opening sequence ends, cleared
    /// when a handler fires and set again at the end of each coroutine, so a double click cannot
    /// start two overlapping sequences.
    /// </summary>
    private bool isBtnEnable;
    /// <summary>
    /// Raised after tutorial step 7 finishes typing and cleared by ClickDiffBtn; ClickDiffBtn does
    /// not read it, it is only exposed through IsDifferentBtn.
    /// </summary>
    private bool isDifferentBtn;
    /// <summary>
    /// Delay after each typed character in seconds; a 20-character line waits at least 20 × 0.01 =
    /// 0.2 s, more in practice since each wait lasts at least a frame.
    /// </summary>
    private float textSpeed = 0.01f;
    /// <summary>
    /// Timer value captured when pausing and written back on resume.
    /// </summary>
    private int tempTime;
    private bool isSoundSettingPlay;

    /// <summary>
    /// Read/write access to isDifferentBtn for other components.
    /// </summary>
    public bool IsDifferentBtn
    {
        get { return isDifferentBtn; }
        set { isDifferentBtn = value; }
    }

    // Use this for initialization
    void Start()
    {
        // Must run before anything touches manager; the object tagged "ProgrammerMinigameManager"
        // must carry a ProgrammerMinigameManager component.
        manager = GameObject.FindGameObjectWithTag("ProgrammerMinigameManager").GetComponent<ProgrammerMinigameManager>();
        HowToPlayAnimationDescription.gameObject.SetActive(false);
        Question.SetActive(false);
        Description.SetActive(false);
        GameOverObj.SetActive(false);
        // Hides the spot markers during the tutorial intro; ResetGame turns them back on later.
        for (int i = 0; i < LeftButtonPos.Length; i++)
        {
            LeftButtonPos[i].gameObject.SetActive(false);
            RightButtonPos[i].gameObject.SetActive(false);
        }
        NextBtn1.SetActive(false);
        NextBtn2.SetActive(false);
        NextBtn3.SetActive(false);
        NextBtn4.SetActive(false);
        NextBtn5.SetActive(false);
        NextBtn6.SetActive(false);
        NextBtn7.SetActive(false);
        NextBtn8.SetActive(false);
        NextBtn9.SetActive(false);
        NextBtn10.SetActive(false);
        NextBtn11.SetActive(false);
        NextBtn12.SetActive(false);
        // Cleared because every typing loop builds the text from empty and stops only when it
        // equals the target.
        TxtAnimationDescription.text = string.Empty;

        StartCoroutine(HowToPlayQuestion1());
    }

    void FixedUpdate()
    {
        // Skipped while paused so the timer label keeps the snapshot shown by WaitForPause during
        // the second before Time.timeScale reaches 0.
        if (manager.Status!="PauseMode")
        {
            TimerUI.text = manager.Timer + " s";
            RightUI.text = manager.RightAnswer + " / " + manager.MaxRightAnswer;
            WrongUI.text = manager.WrongAnswer + " / " + manager.MaxWrongAnswer;
        }
        
    }
    /// <summary>
    /// Slider callback that only acts in pause mode: pushes both slider values into
    /// TemplateGameManager, copies them back into the sliders, then applies music volume to
    /// MusicSrc and sound volume to every entry of SoundSrc.
    /// </summary>
    public void ChangeSound()
    {
        if (manager.Status == "PauseMode")
        {
            // Reads the sliders through manager.UiManager rather than this object's own
            // SliderMusic and SliderSound fields.
            manager.GetComponent<TemplateGameManager>().VolumeMusic = manager.UiManager.SliderMusic.value;
            manager.GetComponent<TemplateGameManager>().VolumeSound = manager.UiManager.SliderSound.value;

            manager.UiManager.SliderMusic.value = manager.GetComponent<TemplateGameManager>().VolumeMusic;
            manager.UiManager.SliderSound.value = manager.GetComponent<TemplateGameManager>().VolumeSound;

            manager.AudioManager.MusicSrc.volume = manager.GetComponent<TemplateGameManager>().VolumeMusic;
            for (int i = 0; i < manager.AudioManager.SoundSrc.Length; i++)
            {
                manager.AudioManager.SoundSrc[i].volume = manager.GetComponent<TemplateGameManager>().VolumeSound;
            }
        }
    }

    /// <summary>
    /// Plays the click sound when a slider is used, again only in pause mode.
    /// </summary>
    public void PlayChangeSound()
    {
        if (manager.Status == "PauseMode")
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
        }
    }
    /// <summary>
    /// Pausing is accepted only during a running round and only when input is open.
    /// </summary>
    public void ClickPauseBtn()
    {
        if (isBtnEnable&&manager.Status=="InGameMode")
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(WaitForPause());
        }
    }
    /// <summary>
    /// Time.timeScale goes back to 1 before starting the coroutine because WaitForSeconds uses
    /// scaled time and would never finish while it is 0.
    /// </summary>
    public void ClickBackPauseBtn()
    {
        if (isBtnEnable&&manager.Status=="PauseMode")
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            Time.timeScale = 1;
            StartCoroutine(WaitForBackPause());
        }
    }

    /// <summary>
    /// Status changes first so FixedUpdate stops refreshing labels; input is reopened and the clock
    /// frozen only after both 0.5 s animations, since WaitForSeconds cannot elapse once timeScale
    /// is 0.
    /// </summary>
    private IEnumerator WaitForPause()
    {
        tempTime = manager.Timer;
        manager.Status = "PauseMode";
        TimerUI.text = tempTime + " s";
        BlackBox.SetTrigger("HalfFirstFadeIn");
        yield return new WaitForSeconds(0.5f);
        PauseMenuUI.SetTrigger("Show");
        yield return new WaitForSeconds(0.5f);
        isBtnEnable = true;
        Time.timeScale = 0;
    }
    /// <summary>
    /// After the 1 s hide animation the round resumes and Timer is forced back to the snapshot,
    /// discarding any change made to it while paused or during the animation.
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
    /// Opening sequence started from Start: undims, brings up the popup, swaps in the Question
    /// panel under a fade, and opens input about 3 s in.
    /// </summary>
    IEnumerator HowToPlayQuestion1()
    {
        BlackBox.SetTrigger("HalfFirstFadeOut");
        yield return new WaitForSeconds(1f);
        PopUpUIBackground.SetTrigger("FadeIn");
        
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        Question.SetActive(true);
        FadeUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        isBtnEnable =true;
    }
    /// <summary>
    /// "Yes" on the question panel: starts the tutorial; reachable both at startup and after a
    /// finished tutorial, so the tutorial can be replayed.
    /// </summary>
    public void ClickYesQuestionButton()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            manager.Status = "HowToPlayDescriptionMode";
            StartCoroutine(HowToPlayDescription());
        }
    }

    /// <summary>
    /// Swaps the Question panel for the Description panel under the fade overlay, then waits for
    /// ClickNextButton.
    /// </summary>
    IEnumerator HowToPlayDescription()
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
    /// Leaves the Description panel and starts the animated tutorial steps.
    /// </summary>
    public void ClickNextButton()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription1());
        }
    }

    /// <summary>
    /// First animated step: closes the popups, undims the screen, highlights all code, then fades
    /// in the caption and types DescriptionText[0].
    /// </summary>
    IEnumerator HowToPlayDescription1()
    {
        FadeUIBackground.SetTrigger("FadeIn");
        TxtAnimationDescription.text = string.Empty;
        yield return new WaitForSeconds(1f);
        Question.SetActive(false);
        Description.SetActive(false);
        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");
        BlackBox.SetTrigger("HalfLastFadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetAllCode");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.gameObject.SetActive(true);
        // The caption is placed at this fixed position before each fade-in.
        HowToPlayAnimationDescription.transform.position = new Vector3(0, -2.5f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        string text = DescriptionText[0];
        // Appends one character per pass until the label equals the target; starting from empty, a
        // 5-character line takes 5 passes, each followed by a textSpeed wait.
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn1.SetActive(true);
    }

    public void ClickNextBtn1()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription2());
        }
    }
    /// <summary>
    /// Steps without a new highlight just clear the caption and type the next line in place.
    /// </summary>
    IEnumerator HowToPlayDescription2()
    {
        NextBtn1.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        string text = DescriptionText[1];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn2.SetActive(true);
    }
    public void ClickNextBtn2()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription3());
        }
    }
    IEnumerator HowToPlayDescription3()
    {
        NextBtn2.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        string text = DescriptionText[2];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn3.SetActive(true);
    }

    public void ClickNextBtn3()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription4());
        }
    }
    /// <summary>
    /// Steps that move the highlight fade the caption out, fire a new TargetBlackBox trigger, fade
    /// the caption back in, then type; each wait lasts 1 s.
    /// </summary>
    IEnumerator HowToPlayDescription4()
    {
        NextBtn3.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetLeftCode");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, -2.5f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        string text = DescriptionText[3];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn4.SetActive(true);
    }

    public void ClickNextBtn4()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription5());
        }
    }
    IEnumerator HowToPlayDescription5()
    {
        NextBtn4.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetRightCode");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, -2.5f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        string text = DescriptionText[4];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn5.SetActive(true);
    }
    public void ClickNextBtn5()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription6());
        }
    }
    IEnumerator HowToPlayDescription6()
    {
        NextBtn5.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetCode");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, -2.5f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        string text = DescriptionText[5];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn6.SetActive(true);

    }

    public void ClickNextBtn6()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription7());
        }
    }
    /// <summary>
    /// Unlike other steps, ends by raising isDifferentBtn instead of showing a Next button, so the
    /// tutorial continues only through ClickDiffBtn.
    /// </summary>
    IEnumerator HowToPlayDescription7()
    {
        NextBtn6.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetWrongCode");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, -2.5f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        string text = DescriptionText[6];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        isDifferentBtn = true;
    }
    /// <summary>
    /// Plays no click sound; marks spot 0 on both code panels and continues the tutorial with step
    /// 8.
    /// </summary>
    public void ClickDiffBtn()
    {
        if (isBtnEnable)
        {
            isBtnEnable = false;
            isDifferentBtn = false;
            MarkTheSpot(0);

            StartCoroutine(HowToPlayDescription8());
        }
    }
    /// <summary>
    /// Types the confirmation line under the existing highlight and shows NextBtn7.
    /// </summary>
    IEnumerator HowToPlayDescription8()
    {
        TxtAnimationDescription.text = string.Empty;
        string text = DescriptionText[7];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn7.SetActive(true);
    }

    public void ClickNextBtn7()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription9());
        }
    }
    /// <summary>
    /// Highlights the right-answer counter and explains it.
    /// </summary>
    IEnumerator HowToPlayDescription9()
    {
        NextBtn7.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetRightUI");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, -2.5f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        string text = DescriptionText[8];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn8.SetActive(true);
    }
    public void ClickNextBtn8()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription10());
        }
    }
    /// <summary>
    /// Continues at the same highlight with the maximum-right-answer rule.
    /// </summary>
    IEnumerator HowToPlayDescription10()
    {
        NextBtn8.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        string text = DescriptionText[9];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn9.SetActive(true);
    }

    public void ClickNextBtn9()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription11());
        }
    }
    /// <summary>
    /// Highlights the wrong-answer counter and explains it.
    /// </summary>
    IEnumerator HowToPlayDescription11()
    {
        NextBtn9.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetWrongUI");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, -2.5f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        string text = DescriptionText[10];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn10.SetActive(true);
    }

    public void ClickNextBtn10()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription12());
        }
    }
    /// <summary>
    /// Continues at the same highlight with the half-salary rule for too many wrong answers.
    /// </summary>
    IEnumerator HowToPlayDescription12()
    {
        NextBtn10.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        string text = DescriptionText[11];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn11.SetActive(true);
    }

    public void ClickNextBtn11()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription13());
        }
    }
    /// <summary>
    /// Highlights the timer for the last tutorial line.
    /// </summary>
    IEnumerator HowToPlayDescription13()
    {
        NextBtn11.SetActive(false);
        TxtAnimationDescription.text = string.Empty;
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("TargetTimerUI");
        yield return new WaitForSeconds(1f);
        HowToPlayAnimationDescription.transform.position = new Vector3(0, -2.5f, 0);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        string text = DescriptionText[12];
        for (int i = 0; TxtAnimationDescription.text != text; i++)
        {
            TxtAnimationDescription.text += text[i];
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn12.SetActive(true);
    }

    public void ClickNextBtn12()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription14());
        }
    }

    /// <summary>
    /// Closes the tutorial: removes caption and highlight, dims the screen and brings the Question
    /// panel back with new wording, then sets HowToPlayQuestionMode and resets the board.
    /// </summary>
    IEnumerator HowToPlayDescription14()
    {
        NextBtn12.SetActive(false);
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
        // Requires a child named "Description" under Question carrying a Text component.
        Question.transform.FindChild("Description").GetComponent<Text>().text=
            "Do you still want to learn the tutorial?";
        yield return new WaitForSeconds(1f);
        manager.Status = "HowToPlayQuestionMode";
        isBtnEnable = true;
        ResetGame();
    }
    /// <summary>
    /// Deactivating and reactivating each object resets its Animator to the default state, clearing
    /// the highlight and the tutorial marks; the spot objects end up active, unlike after Start.
    /// </summary>
    private void ResetGame()
    {
        TargetBlackBox.gameObject.SetActive(false);
        TargetBlackBox.gameObject.SetActive(true);
        for (int i = 0; i < LeftButtonPos.Length; i++)
        {
            LeftButtonPos[i].gameObject.SetActive(false);
            RightButtonPos[i].gameObject.SetActive(false);
            LeftButtonPos[i].gameObject.SetActive(true);
            RightButtonPos[i].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// "No" on the question panel: skips or leaves the tutorial and starts a scored round.
    /// </summary>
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
        // The int overload of Random.Range excludes the upper bound, so SetGame receives 0, 1 or
        // 2.
        manager.SetGame(Random.Range(0, 3));
        Question.SetActive(false);
        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        BlackBox.SetTrigger("HalfLastFadeOut");
        yield return new WaitForSeconds(1f);
        // InGameMode is set only after all fades, so the pause button stays inactive until the
        // board is fully visible.
        manager.Status = "InGameMode";
        isBtnEnable = true;
    }

    /// <summary>
    /// Public entry that plays the mark animation on pair i of LeftButtonPos/RightButtonPos; i must
    /// be a valid index in both arrays.
    /// </summary>
    public void MarkTheSpot(int i)
    {
        StartCoroutine(WaitForMarkTheSpot(i));
    }

    /// <summary>
    /// Left Sign1 gets "Short" and right Sign1 gets "Long"; 0.5 s later both Sign2 animators get
    /// "Long".
    /// </summary>
    IEnumerator WaitForMarkTheSpot(int i)
    {
        LeftButtonPos[i].GetChild(0).FindChild("Sign1").
                GetComponent<Animator>().SetTrigger("Short");
                RightButtonPos[i].GetChild(0).FindChild("Sign1").
                GetComponent<Animator>().SetTrigger("Long");
        yield return new WaitForSeconds(0.5f);
        LeftButtonPos[i].GetChild(0).FindChild("Sign2").
                GetComponent<Animator>().SetTrigger("Long");
                RightButtonPos[i].GetChild(0).FindChild("Sign2").
                GetComponent<Animator>().SetTrigger("Long");
    }
    
    /// <summary>
    /// Public coroutine that callers must start with StartCoroutine; each run adds 2 to
    /// InvestigativeValue, then shows the result panel with a reward of 160 on a win or 80 on a
    /// loss.
    /// </summary>
    public IEnumerator ShowGameOver(bool isWin)
    {
        manager.GetComponent<TemplateGameManager>().InvestigativeValue += 2;
        BlackBox.SetTrigger("HalfFirstFadeIn");
        yield return new WaitForSeconds(1f);
        PopUpUIBackground.SetTrigger("FadeIn");

        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        GameOverObj.SetActive(true);
        if (isWin)
        {
            manager.Reward = 160;
            GameOverTitle.text = GameOverWinTitle;
            GameOverDescription.text = GameOverWinDescription;
            GameOverReward.text = "This is your reward:\n" + manager.Reward + " Dc";
        }
            
        else
        {
            manager.Reward = 80;
            GameOverTitle.text = GameOverLoseTitle;
            GameOverDescription.text = GameOverLoseDescription; 
            GameOverReward.text = "This is your reward:\n" + manager.Reward + " Dc";
        }
        FadeUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        // Opening input here is what lets ClickTakeReward act.
        isBtnEnable = true;
    }

    public void ClickTakeReward()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            // Pays the reward set by ShowGameOver, bumps the counter at index 1 of
            // UnlockJobArchievement and records the current job, before any animation runs.
            manager.GetComponent<TemplateGameManager>().Money += manager.Reward;
            manager.GetComponent<TemplateGameManager>().UnlockJobArchievement[1]++;
            manager.GetComponent<TemplateGameManager>().CurrJob = "Programmer";
            StartCoroutine(TakeReward());            
        }
    }
    /// <summary>
    /// Closes the result panel, then covers the screen before switching scenes.
    /// </summary>
    private IEnumerator TakeReward()
    {
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        GameOverObj.SetActive(false);
        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");
        // Clears a FadeIn trigger that may still be pending so it cannot fire after the fade-out.
        PopUpUIBackground.ResetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        BlackBox.SetTrigger("HalfLastFadeIn");
        yield return new WaitForSeconds(1f);
        // Disables this scene's active EventSystem so it stops handling UI input; the additive
        // load keeps this scene's objects loaded alongside BlockB.
        GameObject.Find("EventSystem").SetActive(false);
        SceneManager.LoadSceneAsync("BlockB", LoadSceneMode.Additive);
    }
}
