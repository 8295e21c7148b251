using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Drives the tutorial, pause menu and game-over popups. Buttons follow one rule: isBtnEnable is
/// cleared on click and set again only when the following animation ends, so clicks during a
/// transition are ignored.
/// </summary>
public class TeacherPopUpUiScript : MonoBehaviour {
    // Private variable that hold main script manager
    private TeacherMinigameScript   manager;            // Manager script

    // Animator that smooth the UI into other UI
    public Animator                 BlackBox;                   // Background UI
    public Animator                 TargetBlackBox;             // Target UI animator
    public Animator                 PopUpUiBackground;          // Background UI
    public Animator                 FadeUiBackground;           // Fade UI
    public Animator                 HowToPlayDescription;       // Description UI

    // UI that will appear every game status
    public GameObject               Question;                   // The Question Obj
    public GameObject               Description;                // The Description UI at start
    public GameObject               NextButton1;                // The Next button of 1st HowToPlay
    public GameObject               NextButton2;                // The Next button of 2nd HowToPlay
    public GameObject               NextButton3;                // The Next button of 3rd HowToPlay
    public GameObject               NextButton4;                // The Next button of 4th HowToPlay
    public GameObject               NextButton5;                // The Next button of 5th HowToPlay
    public GameObject               NextButton6;                // The Next button of 6th HowToPlay
    public GameObject               NextButton7;                // The Next button of 7th HowToPlay
    public Text                     HowToPlayAnimationDescription;  // The Description UI that appear on animation
    public Text                     ScoreUI;                    // The Score Holder that show score
    public Text                     TimerUI;                    // The Timer Holder that show timer
    public TeacherMinigameCharacterScript 
                                    SampleChar;                 // The Sample character object at start
    public GameObject               GameOverObj;                // The Game Obj Holder
    public Text                     GameOverTitle;              // The title text game over
    public Text                     GameOverDescription;        // The description text game over
    public Text                     GameOverReward;             // The reward text game over

    // Main variable status
    private bool                    isSoundSettingPlay;         // The parameter that check if user active the setting
    private bool                    isBtnEnable;                // The boolean if button is available
    private bool                    isCharacterClick;           // Is the character being click or not?

    // Other variable
    public Animator                 PauseMenuUI;                // The pause menu
    public Slider                   SliderMusic;                // The music slider
    public Slider                   SliderSound;                // The sound slider
    private int                     tempTime;                   // The temporary time when player accessing pause menu
    private int                     tempLearn;                  // The temporary Learn when player accessing pause menu
    /// <summary>
    /// Each tutorial step reads its entry by fixed index, so reordering this array changes which
    /// text each step shows.
    /// </summary>
    private string[]                DescriptionText             = {"This is your student",                                                                      // index 0
                                                                   "All of your students will learn while they awake",                                          // index 1
                                                                   "But sometimes they will got boring and fell asleep",                                        // index 2
                                                                   "At this point, your students won't learn anything",                                         // index 3
                                                                   "That makes your learn parameter going slow or stop depend on how many student who still awake", // index 4
                                                                   "Try to touch this student and see what happen",                                             // index 5
                                                                   "Your student suddenly wakes up and can learn again",                                        // index 6
                                                                   "Make your learn parameter reach the requirement before times up and you will get your reward"};// index 7
    private string                  GameOverWinTitle            = "Well Done"; // The game win title
    private string                  GameOverLoseTitle           = "Need Some Improvement"; // The game lose title
    private string                  GameOverWinDescription      = "To the world you may be just a teacher but to your students you are a HERO!"; // the game win description
    private string                  GameOverLoseDescription     = "At least you make some student learn something."; // the game lose description
    /// <summary>
    /// Seconds per typed character. A wait shorter than a frame still lasts one frame, so typing
    /// speed follows the frame rate.
    /// </summary>
    private float                   textSpeed                   = 0.01f; // The animation text speed

    // Public method to accessing private variable
    public bool                     IsCharacterClick    { get{ return isCharacterClick;    } set{ isCharacterClick = value;    } }

    // Method that will be call at start
    private void Start(){
        manager = GameObject.FindGameObjectWithTag("TeacherMinigameManager").GetComponent<TeacherMinigameScript>();

        // Deactivate all condition that haven't trigger yet
        Question.SetActive(false);
        Description.SetActive(false);
        GameOverObj.SetActive(false);
        HowToPlayAnimationDescription.gameObject.SetActive(false);
        NextButton1.SetActive(false);
        NextButton2.SetActive(false);
        NextButton3.SetActive(false);
        NextButton4.SetActive(false);
        NextButton5.SetActive(false);
        NextButton6.SetActive(false);
        NextButton7.SetActive(false);
        // Characters stay unclickable until the tutorial step or the No button enables their
        // colliders.
        for(int a = 0 ; a < manager.Character.Length ; a++) {
            manager.Character[a].GetComponent<Collider2D>().enabled = false;
        }
    }

    // Method that will be call periodically
    private void FixedUpdate(){
        // Display score and timer while in game
        if(manager.Status == "InGameMode"){
            // Score is shown as a share of 250 points with integer division, so 125 points reads
            // "50 / 100". FixedUpdate does not run while timeScale is 0, so the pause menu writes
            // these texts itself.
            ScoreUI.text = manager.Score * 100 / 250 + " / 100";
            TimerUI.text = manager.Timer + " s";
        }
    }

    // The method to change sound setting
    public void ChangeSound(){
        // This can run before Start has assigned manager, so it looks the manager up itself.
        if(!manager){
            manager = GameObject.FindGameObjectWithTag("TeacherMinigameManager").GetComponent<TeacherMinigameScript>();
        }

        // Slider changes are saved only in PauseMode. Values set while the manager's Start has
        // status at HowToPlayQuestionMode are not written back.
        if(manager.Status == "PauseMode"){
            manager.GetComponent<TemplateGameManager>().VolumeMusic = manager.UiManager.SliderMusic.value;
            manager.GetComponent<TemplateGameManager>().VolumeSound = manager.UiManager.SliderSound.value;
            manager.AudioManager.MusicSrc.volume = manager.GetComponent<TemplateGameManager>().VolumeMusic;
            for(int a = 0 ; a < manager.AudioManager.SoundSrc.Length ; a++){
                manager.AudioManager.SoundSrc[a].volume = manager.GetComponent<TemplateGameManager>().VolumeSound;
            }
        }
    }

    // The method to play sound setting
    public void PlayChangeSound(){
        if(manager.Status == "PauseMode"){
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
        }
    }

    // The pause method for UI
    public void ClickPauseBtn(){
        // Check the UI available and status
        if(isBtnEnable && manager.Status == "InGameMode"){
            // Activate condition
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            // Cleared so the pause button can't fire again before the menu has finished opening.
            isBtnEnable = false;
            StartCoroutine(WaitForPause());
        }
    }

    // The back method for UI and player return to game
    public void ClickBackPauseBtn(){
        // Check the UI available and status
        if(isBtnEnable && manager.Status == "PauseMode"){
            // Activate condition
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            // timeScale must be back to 1 before WaitForBackPause starts, or its scaled
            // WaitForSeconds would never finish.
            Time.timeScale = 1f;
            StartCoroutine(WaitForBackPause());
        }
    }

    // The method to access pause menu
    private IEnumerator WaitForPause(){
        // Set the condition
        tempTime = manager.Timer;
        // Timer and score are saved here and restored on resume. That also undoes a countdown tick
        // that completes while the menu is opening.
        tempLearn = manager.Score;
        manager.Status = "PauseMode";
        // Written here because FixedUpdate stops updating these texts once status leaves
        // InGameMode.
        ScoreUI.text = tempLearn * 100 / 250 + " / 100";
        TimerUI.text = tempTime + " s";

        // Call animation
        BlackBox.SetTrigger("HalfFirstFadeIn");
        yield return new WaitForSeconds(0.5f);
        PauseMenuUI.SetTrigger("Show");
        yield return new WaitForSeconds(0.5f);
        isBtnEnable = true;
        // Set last because WaitForSeconds uses scaled time. Freezing time earlier would stall this
        // coroutine.
        Time.timeScale = 0f;
    }

    // The method to return into the game
    private IEnumerator WaitForBackPause(){
        // Call animation
        BlackBox.SetTrigger("HalfLastFadeOut");
        PauseMenuUI.SetTrigger("Hide");
        yield return new WaitForSeconds(1f);
        isBtnEnable     = true;
        // Status returns to InGameMode only after the 1 s close animation, so countdown and
        // scoring stay stopped until then.
        manager.Status  = "InGameMode";
        manager.Timer   = tempTime;
        manager.Score   = tempLearn;
    }

    // The method to show the how to play and question part
    public void ShowHowToPlayQuestion(){
        BlackBox.SetTrigger("HalfFirstFadeOut");
        StartCoroutine(HowToPlayQuestion1());
    }

    // The method to show the question part (for transition)
    private IEnumerator HowToPlayQuestion1(){
        // Wait for animation to be done
        yield return new WaitForSeconds(1f);
        // An Animator trigger stays set until a transition consumes it. Resetting after each
        // animation stops a leftover trigger from replaying it later.
        BlackBox.ResetTrigger("HalfFirstFadeOut");
        PopUpUiBackground.SetTrigger("FadeIn");
        StartCoroutine(HowToPlayQuestion2());
    }

    // The method to show the question part (appear the UI)
    private IEnumerator HowToPlayQuestion2(){
        // Wait for animation to be done
        yield return new WaitForSeconds(1f);
        PopUpUiBackground.ResetTrigger("FadeIn");
        Question.SetActive(true);
        // The Yes and No buttons respond only from here on.
        isBtnEnable = true;
    }

    // The method to activate button Yes to play how to play
    public void ClickYesQuestionButton(){
        manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
        if(isBtnEnable){
            // Call animation
            ShowHowToPlayDescription();
            isBtnEnable = false;
            // HowToPlayMode lets a click on the sample character advance the tutorial later.
            manager.Status = "HowToPlayMode";
        }
    }

    // The method to show the how to play ui description
    private void ShowHowToPlayDescription(){
        FadeUiBackground.SetTrigger("FadeIn");
        StartCoroutine(HowToPlayDescription1());
    }

    // The method to setup the UI
    private IEnumerator HowToPlayDescription1(){
        // Wait for animation to be done
        yield return new WaitForSeconds(1f);
        FadeUiBackground.ResetTrigger("FadeIn");
        Question.SetActive(false);
        Description.SetActive(true);
        FadeUiBackground.SetTrigger("FadeOut");
        StartCoroutine(HowToPlayDescription2());
    }

    // The wait for ui open
    private IEnumerator HowToPlayDescription2(){
        yield return new WaitForSeconds(1f);
        FadeUiBackground.ResetTrigger("FadeOut");
        isBtnEnable = true;
    }

    // The method to proceed to animation after player read the description
    public void ClickNextBtnDescription(){
        // Check if the button are available
        if(isBtnEnable){
            // Call animation
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            FadeUiBackground.SetTrigger("FadeIn");
            isBtnEnable = false;
            // Each tutorial step starts the next coroutine only after its own waits, so the steps
            // run strictly one after another.
            StartCoroutine(HowToPlayAnimation1());
        }
    }

    // The first part of how to play animation
    private IEnumerator HowToPlayAnimation1(){
        // Wait for animation to be done then initialize value for next animation
        yield return new WaitForSeconds(1f);
        FadeUiBackground.ResetTrigger("FadeIn");
        Description.SetActive(false);
        FadeUiBackground.SetTrigger("FadeOut");
        PopUpUiBackground.SetTrigger("FadeOut");
        BlackBox.SetTrigger("HalfLastFadeOut");
        isBtnEnable     = false;
        StartCoroutine(HowToPlayAnimation2());
    }

    // The second half of the first part
    private IEnumerator HowToPlayAnimation2(){
        // Wait for animation to be done
        yield return new WaitForSeconds(2f);

        // And update the ui animation state
        FadeUiBackground.ResetTrigger("FadeOut");
        PopUpUiBackground.ResetTrigger("FadeOut");
        BlackBox.ResetTrigger("HalfLastFadeOut");
        TargetBlackBox.SetTrigger("FadeIn");

        // Call next animation
        StartCoroutine(HowToPlayAnimation3());
    }

    // Waiting for target black box animation to be done
    private IEnumerator HowToPlayAnimation3(){
        yield return new WaitForSeconds(1f);
        TargetBlackBox.ResetTrigger("FadeIn");
        StartCoroutine(HowToPlayAnimation4());
    }

    // Create the black box that follow object move
    private IEnumerator HowToPlayAnimation4(){
        // Wait for animation to be done
        yield return new WaitForSeconds(1f);
        TargetBlackBox.ResetTrigger("FadeIn");
        HowToPlayDescription.SetTrigger("FadeIn");

        // And call other animation
        StartCoroutine(HowToPlayAnimation5());
    }

    // Teach the player about the character object
    private IEnumerator HowToPlayAnimation5(){
        // Wait for black box animation to be done
        yield return new WaitForSeconds(1f);
        HowToPlayDescription.ResetTrigger("FadeIn");

        HowToPlayAnimationDescription.gameObject.SetActive(true);
        HowToPlayAnimationDescription.transform.localPosition = new Vector3(1.55f, 1.76f, -19f);

        // Start text animation
        string description  = DescriptionText[0];
        // The typing loop appends one character per wait until the text matches. The text must
        // start empty or as a prefix of description, otherwise a runs past its end.
        HowToPlayAnimationDescription.text = string.Empty;
        int a = 0;
        while(HowToPlayAnimationDescription.text != description){
            HowToPlayAnimationDescription.text += description[a];
            a++;
            yield return new WaitForSeconds(textSpeed);
        }
        NextButton1.SetActive(true);
        // Next reacts only once the text is fully typed.
        isBtnEnable = true;
    }

    // Give button to next animation
    public void ClickNextButton1(){
        if(isBtnEnable){
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable         = false;
            NextButton1.SetActive(false);
            StartCoroutine(HowToPlayAnimation6());
        }
    }

    // Explaining about character state
    private IEnumerator HowToPlayAnimation6(){
        // Start text animation
        string description  = DescriptionText[1];
        HowToPlayAnimationDescription.text = string.Empty;
        int a = 0;
        while(HowToPlayAnimationDescription.text != description){
            HowToPlayAnimationDescription.text += description[a];
            a++;
            yield return new WaitForSeconds(textSpeed);
        }
        NextButton2.SetActive(true);
        isBtnEnable = true;
    }

    // Give button to next animation
    public void ClickNextButton2(){
        if(isBtnEnable){
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable         = false;
            NextButton2.SetActive(false);
            // 7a and 7b run in parallel, so the text types while the sample yawns. 7a re-enables
            // Next after typing, so Next can be pressed before the 5 s head swap.
            StartCoroutine(HowToPlayAnimation7a());
            StartCoroutine(HowToPlayAnimation7b());
        }
    }

    // Explain about sleep state
    private IEnumerator HowToPlayAnimation7a(){
        // Start text animation
        string description  = DescriptionText[2];
        HowToPlayAnimationDescription.text = string.Empty;
        int a = 0;
        while(HowToPlayAnimationDescription.text != description){
            HowToPlayAnimationDescription.text += description[a];
            a++;
            yield return new WaitForSeconds(textSpeed);
        }
        NextButton3.SetActive(true);
        isBtnEnable = true;
    }
    private IEnumerator HowToPlayAnimation7b(){
        // This plays the sleep look on the sample directly. Unlike SleepAnimation, it leaves
        // IsSleep and the character's own sleep flag unchanged.
        SampleChar.Mouth.SetBool("IsSmile", false);
        yield return new WaitForSeconds(5);
        SampleChar.HeadNormal.SetActive(false);
        SampleChar.HeadSleepy.SetActive(true);
    }

    // Give button to next animation
    public void ClickNextButton3(){
        if(isBtnEnable){
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable         = false;
            NextButton3.SetActive(false);
            StartCoroutine(HowToPlayAnimation8());
        }
    }

    // Explain that sleep state will make learn slow down
    private IEnumerator HowToPlayAnimation8(){
        // Start text animation
        string description  = DescriptionText[3];
        HowToPlayAnimationDescription.text = string.Empty;
        int a = 0;
        while(HowToPlayAnimationDescription.text != description){
            HowToPlayAnimationDescription.text += description[a];
            a++;
            yield return new WaitForSeconds(textSpeed);
        }
        NextButton4.SetActive(true);
        isBtnEnable = true;
    }

    // Give button to next animation
    public void ClickNextButton4(){
        if(isBtnEnable){
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable         = false;
            NextButton4.SetActive(false);
            StartCoroutine(HowToPlayAnimation9());
        }
    }

    // Explain about Learn Parameter
    private IEnumerator HowToPlayAnimation9(){
        // Wait for description animation to be done
        HowToPlayDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        HowToPlayDescription.ResetTrigger("FadeOut");
        // Cleared before the highlight so the typing loop below starts from empty text.
        HowToPlayAnimationDescription.text = string.Empty;

        // Call new animation
        TargetBlackBox.SetTrigger("LearnTarget");
        yield return new WaitForSeconds(2f);
        TargetBlackBox.ResetTrigger("LearnTarget");
        HowToPlayDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        HowToPlayDescription.ResetTrigger("FadeIn");

        // Start text animation
        string description  = DescriptionText[4];
        int a = 0;
        while(HowToPlayAnimationDescription.text != description){
            HowToPlayAnimationDescription.text += description[a];
            a++;
            yield return new WaitForSeconds(textSpeed);
        }
        NextButton5.SetActive(true);
        isBtnEnable = true;
    }

    // Give button to next animation
    public void ClickNextButton5(){
        if(isBtnEnable){
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable         = false;
            NextButton5.SetActive(false);
            StartCoroutine(HowToPlayAnimation10());
        }
    }

    // Tell player about this character
    private IEnumerator HowToPlayAnimation10(){
        // Wait for description animation to be done
        HowToPlayDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        HowToPlayDescription.ResetTrigger("FadeOut");
        // Cleared early for the same reason: the typing loop needs empty text.
        HowToPlayAnimationDescription.text = string.Empty;

        // Call new animation
        TargetBlackBox.SetTrigger("CharacterTarget");
        yield return new WaitForSeconds(2f);
        TargetBlackBox.ResetTrigger("CharacterTarget");
        HowToPlayDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        HowToPlayDescription.ResetTrigger("FadeIn");

        // Start text animation
        string description  = DescriptionText[5];
        int a = 0;
        while(HowToPlayAnimationDescription.text != description){
            HowToPlayAnimationDescription.text += description[a];
            a++;
            yield return new WaitForSeconds(textSpeed);
        }
        // This step has no Next button. The tutorial waits for a character click, which
        // OnMouseDown forwards to ClickCharacterButton.
        isBtnEnable = true;
        isCharacterClick = true;

        // Colliders must be enabled for OnMouseDown to fire. Only the character under the same
        // parent as SampleChar moves the tutorial on.
        for(int c = 0 ; c < manager.Character.Length ; c++){
            manager.Character[c].GetComponent<Collider2D>().enabled = true;
        }
    }

    // Wait for character to be click
    public void ClickCharacterButton(){
        if(isBtnEnable){
            // Colliders go off again so further clicks can't re-enter this step.
            for(int a = 0 ; a < manager.Character.Length ; a++) {
                manager.Character[a].GetComponent<Collider2D>().enabled = false;
            }
            isBtnEnable = false;
            StartCoroutine(HowToPlayAnimation11());
        }
    }

    // Show the character get awake
    private IEnumerator HowToPlayAnimation11(){
        // Wakes the sample by hand, undoing the head swap made in HowToPlayAnimation7b.
        SampleChar.HeadSleepy.SetActive(false);
        SampleChar.HeadNormal.SetActive(true);
        SampleChar.Mouth.SetBool("IsSmile", true);
        // Cleared before the wait so the typing loop starts from empty text.
        HowToPlayAnimationDescription.text = string.Empty;
        yield return new WaitForSeconds(1f);

        // Start text animation
        string description  = DescriptionText[6];
        int a = 0;
        while(HowToPlayAnimationDescription.text != description){
            HowToPlayAnimationDescription.text += description[a];
            a++;
            yield return new WaitForSeconds(textSpeed);
        }
        NextButton6.SetActive(true);
        isBtnEnable = true;
    }

    // Give button to next animation
    public void ClickNextButton6(){
        if(isBtnEnable){
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable         = false;
            NextButton6.SetActive(false);
            StartCoroutine(HowToPlayAnimation12());
        }
    }

    // Start the time
    private IEnumerator HowToPlayAnimation12(){
        // Wait for description animation to be done
        HowToPlayDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        HowToPlayDescription.ResetTrigger("FadeOut");
        TargetBlackBox.SetTrigger("TimeTarget");
        // Cleared during the highlight so the next text types from empty.
        HowToPlayAnimationDescription.text = string.Empty;

        // Call new animation
        yield return new WaitForSeconds(2f);
        TargetBlackBox.ResetTrigger("TimeTarget");
        HowToPlayDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        HowToPlayDescription.ResetTrigger("FadeIn");

        // Start text animation
        string description  = DescriptionText[7];
        int a = 0;
        while(HowToPlayAnimationDescription.text != description){
            HowToPlayAnimationDescription.text += description[a];
            a++;
            yield return new WaitForSeconds(textSpeed);
        }
        NextButton7.SetActive(true);
        isBtnEnable = true;
    }

    // Give button to next animation
    public void ClickNextButton7(){
        if(isBtnEnable){
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable         = false;
            NextButton7.SetActive(false);
            StartCoroutine(HowToPlayAnimation13());
        }
    }

    // Set the UI into question ui
    private IEnumerator HowToPlayAnimation13(){
        // Wait for description animation to be done
        HowToPlayDescription.SetTrigger("FadeOut");
        // The typed text is hidden at once. It is shown again only when the tutorial replays
        // through HowToPlayAnimation5.
        HowToPlayAnimationDescription.gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        TargetBlackBox.SetTrigger("FadeOut");

        // Call new animation
        yield return new WaitForSeconds(1f);
        BlackBox.SetTrigger("HalfFirstFadeIn");
        yield return new WaitForSeconds(1f);
        PopUpUiBackground.SetTrigger("FadeIn");
        FadeUiBackground.SetTrigger("FadeIn");

        // Then initialize ui
        yield return new WaitForSeconds(1f);
        FadeUiBackground.SetTrigger("FadeOut");
        Question.SetActive(true);
        // The second time round, the question asks whether to repeat the tutorial. Yes replays it
        // from the description, and No starts the game.
        Question.transform.FindChild("Description").GetComponent<Text>().text = "Do you still want to learn the tutorial?";
        yield return new WaitForSeconds(1f);
        isBtnEnable = true;
        // Returning to the question mode means character clicks no longer advance the tutorial.
        manager.Status = "HowToPlayQuestionMode";
    }

    // Method if player doesn't want to replay tutorial and then the game will continue
    public void ClickNoQuestionButton(){
        if(isBtnEnable){
            // Colliders are enabled now, but clicks wake characters only once PreInGame sets
            // InGameMode, about 3 s later.
            for(int a = 0 ; a < manager.Character.Length ; a++) {
                manager.Character[a].GetComponent<Collider2D>().enabled = true;
            }
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            // Call animation
            isBtnEnable = false;
            FadeUiBackground.SetTrigger("FadeIn");
            StartCoroutine(PreInGame());
        }
    }

    // Method to exit the tutorial menu
    private IEnumerator PreInGame(){
        yield return new WaitForSeconds(1f);
        Question.SetActive(false);
        FadeUiBackground.SetTrigger("FadeOut");
        PopUpUiBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        BlackBox.SetTrigger("HalfLastFadeOut");
        yield return new WaitForSeconds(1f);
        // Status must be InGameMode before PlayTheGame, which ignores the call otherwise.
        manager.Status  = "InGameMode";
        // The pause button works only from here, once play has started.
        isBtnEnable     = true;

        // Start the game timer
        manager.PlayTheGame();
    }

    // The method that will active game over UI
    public IEnumerator ShowGameOver(bool isWin){
        // Disable all character prevent wrong condition
        for(int a = 0 ; a < manager.Character.Length ; a++) {
            // Disabling colliders stops wake-up clicks after the game is over.
            manager.Character[a].GetComponent<Collider2D>().enabled = false;
        }

        // Upgrade social parameter
        manager.GetComponent<TemplateGameManager>().SocialValue += 2;

        // Call animation
        BlackBox.SetTrigger("HalfFirstFadeIn");
        yield return new WaitForSeconds(1f);
        PopUpUiBackground.SetTrigger("FadeIn");
        FadeUiBackground.SetTrigger("FadeIn");

        // Set final setup
        yield return new WaitForSeconds(1f);
        GameOverObj.SetActive(true);
        if(isWin){
            // A win pays 100 and a loss 50. The amount only reaches Money in ClickTakeReward.
            manager.Reward              = 100;
            GameOverTitle.text          = GameOverWinTitle;
            GameOverTitle.fontSize      = 156;
            GameOverDescription.text    = GameOverWinDescription;
            GameOverReward.text         = "This is your reward:\n" + manager.Reward + " Dc";
        }else{
            manager.Reward              = 50;
            GameOverTitle.text          = GameOverLoseTitle;
            GameOverTitle.fontSize      = 123;
            GameOverDescription.text    = GameOverLoseDescription;
            GameOverReward.text         = "This is your reward:\n" + manager.Reward + " Dc";
        }

        FadeUiBackground.SetTrigger("FadeOut");

        // Set button to become available
        yield return new WaitForSeconds(1f);
        // Take Reward responds only after the popup has finished fading in.
        isBtnEnable = true;
    }

    // The method to return into the scene
    public void ClickTakeReward(){
        if(isBtnEnable){
            // Activate condition
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            // Cleared before paying, so a second click can't add the reward twice.
            isBtnEnable = false;
            manager.GetComponent<TemplateGameManager>().Money += manager.Reward;
            manager.GetComponent<TemplateGameManager>().UnlockJobArchievement[5]++;
            manager.GetComponent<TemplateGameManager>().CurrJob = "Teacher";
            StartCoroutine(TakeReward());
        }
    }

    // The method to return to scene
    private IEnumerator TakeReward(){
        // Call animation
        FadeUiBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);
        GameOverObj.SetActive(false);
        FadeUiBackground.SetTrigger("FadeOut");
        PopUpUiBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        BlackBox.SetTrigger("HalfLastFadeIn");

        // Load the scene
        yield return new WaitForSeconds(1f);
        // GameObject.Find sees only active objects and returns null otherwise, so an active object
        // named EventSystem must exist here. It is switched off before the next scene is added
        // alongside this one.
        GameObject.Find("EventSystem").SetActive(false);
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("BlockA", UnityEngine.SceneManagement.LoadSceneMode.Additive);
    }

    // The method if user change the setting (for setting tab)
    public void ChangeSoundSetting(){
        if(!manager){
            manager = GameObject.FindGameObjectWithTag("TeacherMinigameManager").GetComponent<TeacherMinigameScript>();
        }

        // The click sound plays only in PauseMode, matching when ChangeSound saves the sliders.
        if(manager.Status == "PauseMode"){
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
        }
    }
}
