using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the entrepreneur minigame UI in this order: the how-to-play question, a thirteen-step
/// tutorial, the in-game HUD and customer buttons, pause with volume sliders, and game over with
/// the reward. manager.Status strings decide which handlers respond.
/// </summary>
public class EntrepreneurUIManager : MonoBehaviour {
    //Variable for Manager Script
    private EntrepreneurMinigameManager manager;

    //Variable for Animation
    public Animator BlackBox;
    public Animator TargetBlackBox;
    public Animator PopUpUIBackground;

    //Variable for Description GameObject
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
    public GameObject NextBtn10;
    public GameObject NextBtn11;
    public GameObject NextBtn12;
    public GameObject NextBtn13;

    //Variable for How To Play Description
    public GameObject Description;

    //Variable for Description Animation
    public Animator FadeUIBackground;
    public Animator HowToPlayAnimationDescription;
    public Animator FadeHowToPlayAnimationDescription;
    public Text TxtAnimationDescription;
    /// <summary>
    /// Entry i is typed by HowToPlayDescription(i + 2), and each entry pairs with NextBtn(i + 1)
    /// and one TargetBlackBox highlight. Reordering these thirteen lines moves text away from the
    /// area it describes.
    /// </summary>
    private string[] DescriptionText = {
         "Right now you are a shop keeper of a bookstore", 
         "There will be many people who want to buy your stuff",
         "This people called customer",
         "When customer want to buy your stuff, they will come to you",
         "You need to look at each customer carefully and see what they want",
         "Customer will give the price of your stuff",
         "You can sell that stuff by press this button",
         "You can raise the price to get more Dc by press this button",
         "Or you can also not sell that stuff by press this button",
         "Remember, your income are depend on how much you can get",
         "There will be a limit for customers for each day",
         "And you get limit on how much stuff you can sell in one day",
         "Finally, your job will be over if you reach time out"
    };


    //Variable for UI
    public Text TimerUI;
    public Text EarnUI;
    public Text CustomerUI;
    public Text StuffUI;

    //Variable for Game Over Mode
    public GameObject GameOverObj;
    public Text GameOverTitle;
    public Text GameOverDescription;
    public Text GameOverReward;
    private string GameOverTitleTemp = "Good work";
    private string GameOverDescriptionTemp = "You try your best\nLet's call it a day.";

    //Variable for Smile and Sad Customer Animation
    public ParticleSystem SmileParticle;
    public ParticleSystem SadParticle;

    //Variable for Button Activation
    private bool isBtnEnable = false;
    /// <summary>
    /// Every click handler checks this flag and clears it before starting its coroutine, and the
    /// coroutine sets it again at its end. This stops a double click from starting two overlapping
    /// sequences.
    /// </summary>
    public bool IsBtnEnable { get { return isBtnEnable; } set { isBtnEnable = value; } }

    //Variable for Pause Menu
    public Animator PauseMenuUI;
    public Slider SliderMusic;
    public Slider SliderSound;
    private int tempTime;

    //Variable for Play A Sound Changing
    private bool isSoundSettingPlay;

    //Variable for Customer Display
    public GameObject Customer;
    public Sprite[] CustomerSprites = new Sprite[3];
    public Text CustomerQuestion;
    public Animator FadeOptionsBtn;
    public Text SellBtnTxt;
    public Text RaiseBtnTxt;
    public Animator InputEarnText;

    //The Description Speed
    private float textSpeed = 0.01f;

    //Initialazation
    private void Start() {
        //Find Game Manager
        manager = GameObject.FindGameObjectWithTag("EntrepreneurMinigameManager").GetComponent<EntrepreneurMinigameManager>();

        //Make all UI Disable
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
        NextBtn10.SetActive(false);
        NextBtn11.SetActive(false);
        NextBtn12.SetActive(false);
        NextBtn13.SetActive(false);
        Customer.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //How to play description start
        StartCoroutine(HowToPlayQuestion1());
    }

    /// <summary>
    /// Runs on the fixed timestep and refreshes the HUD only in InGameMode. While paused, the timer
    /// text keeps the value written in WaitForPause.
    /// </summary>
    private void FixedUpdate() {
        //Update the current date
        if (manager.Status == "InGameMode") {
            TimerUI.text = manager.Timer + " s";
            EarnUI.text = manager.Reward + " Dc";
            CustomerUI.text = manager.Customer + " / " + manager.MaxCustomer;
            StuffUI.text = manager.Stuff + " books";
        }
    }

    //Start the pause mode
    public void ClickPauseBtn() {
        // Pausing needs isBtnEnable, so it is blocked while a customer reply or another sequence
        // is still running.
        if (isBtnEnable && manager.Status == "InGameMode") {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(WaitForPause());
        }
    }

    //Go back to end the pause mode
    public void ClickBackPauseBtn() {
        if (isBtnEnable && manager.Status == "PauseMode") {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            // Time scale goes back to 1 before the return coroutine starts, because WaitForSeconds
            // uses scaled time. At a scale of 0 the one-second wait would never end and the game
            // would stay paused.
            Time.timeScale = 1;
            StartCoroutine(WaitForBackPause());
        }
    }

    //Wait For Pause
    IEnumerator WaitForPause() {
        //Keep the current time and update it on the UI
        tempTime = manager.Timer;
        // Status changes before the fade begins, so in-game clicks and HUD refresh stop at once.
        manager.Status = "PauseMode";
        // FixedUpdate no longer refreshes the HUD in pause mode, so the saved time is written here
        // directly.
        TimerUI.text = tempTime + " s";

        //Animation for pause
        BlackBox.SetTrigger("HalfFirstFadeIn");
        yield return new WaitForSeconds(0.5f);
        PauseMenuUI.SetTrigger("Show");
        yield return new WaitForSeconds(0.5f);
        isBtnEnable = true;
        // Time is frozen only after both half-second waits have run. Setting the scale to 0
        // earlier would stall this coroutine at its next WaitForSeconds.
        Time.timeScale = 0;
    }

    //Wait For Back From Pause
    IEnumerator WaitForBackPause() {
        //Animation for back
        BlackBox.SetTrigger("HalfLastFadeOut");
        PauseMenuUI.SetTrigger("Hide");
        yield return new WaitForSeconds(1f);

        //Set back the time and the ingame mode
        isBtnEnable = true;
        // Status returns to InGameMode only after the one-second fade, and clicks made during the
        // fade are ignored.
        manager.Status = "InGameMode";
        // The timer is restored from the value saved when pausing. Any change to manager.Timer
        // while Status was PauseMode, including the one-second return fade, is overwritten.
        manager.Timer = tempTime;
    }

    //Play A Sound When Changing The Slider
    public void PlayChangeSound() {
        // The click sound for slider changes plays only in pause mode, like the volume change
        // itself.
        if (manager.Status == "PauseMode") {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
        }
    }

    //Change The Sound
    public void ChangeSound() {
        // Slider changes outside pause mode are ignored, so volumes change only from the pause
        // menu.
        if (manager.Status == "PauseMode") {
            //Change the value of the music and sound in the game
            manager.GetComponent<TemplateGameManager>().VolumeMusic = manager.UiManager.SliderMusic.value;
            manager.GetComponent<TemplateGameManager>().VolumeSound = manager.UiManager.SliderSound.value;

            manager.AudioManager.MusicSrc.volume = manager.GetComponent<TemplateGameManager>().VolumeMusic;
            // The same sound volume is applied to every source in SoundSrc. Music has its own
            // source and value.
            for (int i = 0; i < manager.AudioManager.SoundSrc.Length; i++) {
                manager.AudioManager.SoundSrc[i].volume = manager.GetComponent<TemplateGameManager>().VolumeSound;
            }
        }
    }

    //Play How To Play Question
    IEnumerator HowToPlayQuestion1() {
        //Fadeout BlackBox and Background
        BlackBox.SetTrigger("HalfFirstFadeOut");
        yield return new WaitForSeconds(1);

        //Fadein UI and Background UI
        PopUpUIBackground.SetTrigger("FadeIn");
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        //Enable First Question
        Question.SetActive(true);

        //Fadeout Background UI
        FadeUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        // Buttons respond only after the three one-second intro steps have finished.
        isBtnEnable = true;
    }

    //Button 'Yes' When Asking How To Play
    public void ClickYesQuestionButton() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            manager.Status = "HowToPlayDescriptionMode";

            //Start the description of the game
            StartCoroutine(HowToPlayDescription1());
        }
    }

    //The Description of the game
    IEnumerator HowToPlayDescription1() {
        //Fadein Background UI
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        //Disable Question and Activate Description
        Question.SetActive(false);
        Description.SetActive(true);

        //Fadeout Background UI
        FadeUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        isBtnEnable = true;
    }

    //Button 'Next' When Getting Description
    public void ClickNextButton() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription2());
        }
    }

    IEnumerator HowToPlayDescription2() {
        //Fadein Background UI
        FadeUIBackground.SetTrigger("FadeIn");
        TxtAnimationDescription.text = string.Empty;
        yield return new WaitForSeconds(1);

        //Deactivate Description Question
        Question.SetActive(false);
        Description.SetActive(false);

        //Fadeout Background UI, PopupUI and Activate HalfBlackBox
        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");
        BlackBox.SetTrigger("HalfLastFadeOut");
        yield return new WaitForSeconds(1);

        //Activate Targeted Black Box
        TargetBlackBox.SetTrigger("TargetBackground");
        yield return new WaitForSeconds(1);

        //Activate The Animation Text of the Description
        HowToPlayAnimationDescription.gameObject.SetActive(true);

        //Reset position to down
        HowToPlayAnimationDescription.GetComponent<Transform>().position = new Vector3(0f, -2.5f, 0f);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        //Animation Description that shown by descending every alphabet of the words
        string descText = DescriptionText[0];
        int indexText = 0;
        // The typewriter loop ends only when the text equals descText exactly, so
        // TxtAnimationDescription must be empty when it starts. Any leftover text keeps the two
        // from ever matching, and indexText then runs past the end of descText. With an empty
        // string the loop does not run at all.
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }

        isBtnEnable = true;

        //Activate the next button to the next animation description
        NextBtn1.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn1() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;

            //Activate the second description
            StartCoroutine(HowToPlayDescription3());
        }
    }

    IEnumerator HowToPlayDescription3() {
        //Deactivate the next button
        NextBtn1.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Activate the second description
        string descText = DescriptionText[1];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn2.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn2() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;

            //Activate the third description
            StartCoroutine(HowToPlayDescription4());
        }
    }

    IEnumerator HowToPlayDescription4() {
        //Deactivate the next button
        NextBtn2.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Fadeout The Animation Text of the Description
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        //Activate Targeted Black Box
        TargetBlackBox.SetTrigger("TargetCustomer");

        //Activate the customer to come
        Customer.SetActive(true);
        // The customer object is activated on the line above before its trigger is set, so that
        // its Animator is running and receives Come.
        Customer.GetComponent<Animator>().SetTrigger("Come");
        yield return new WaitForSeconds(1);

        //Fadein The Animation Text of the Description
        HowToPlayAnimationDescription.GetComponent<Transform>().position = new Vector3(0f, -2.5f, 0f);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        //Activate the third description
        string descText = DescriptionText[2];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn3.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn3() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;

            //Activate the fourth description
            StartCoroutine(HowToPlayDescription5());
        }
    }

    IEnumerator HowToPlayDescription5() {
        //Deactivate the next button
        NextBtn3.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Activate the fourth description
        string descText = DescriptionText[3];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn4.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn4() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;

            //Activate the fifth description
            StartCoroutine(HowToPlayDescription6());
        }
    }

    IEnumerator HowToPlayDescription6() {
        //Deactivate the next button
        NextBtn4.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Activate the fifth description
        string descText = DescriptionText[4];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn5.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn5() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            //Activate the sixth description
            StartCoroutine(HowToPlayDescription7());
        }
    }

    IEnumerator HowToPlayDescription7() {
        //Deactivate the next button
        NextBtn5.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Fadeout The Animation Text of the Description
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        //Activate Targeted Black Box
        TargetBlackBox.SetTrigger("TargetQuestion");
        yield return new WaitForSeconds(1);

        //Fadein The Animation Text of the Description
        HowToPlayAnimationDescription.GetComponent<Transform>().position = new Vector3(0f, 0f, 0f);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        //Activate Customer Talking
        manager.CustomerTalk("Hei, I wanna buy this book for 50Dc!");
        // Cleared again so the typewriter loop starts from empty text, whatever was written during
        // the waits above.
        TxtAnimationDescription.text = string.Empty;

        //Activate the sixth description
        string descText = DescriptionText[5];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn6.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn6() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;

            //Activate the seventh description
            StartCoroutine(HowToPlayDescription8());
        }
    }

    IEnumerator HowToPlayDescription8() {
        //Deactivate the next button
        NextBtn6.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Fadeout The Animation Text of the Description
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        //Activate Targeted Black Box
        TargetBlackBox.SetTrigger("TargetSell");
        yield return new WaitForSeconds(1);

        //Fadein The Animation Text of the Description
        HowToPlayAnimationDescription.GetComponent<Transform>().position = new Vector3(0f, -1.25f, 0f);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        FadeOptionsBtn.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        // Cleared after the wait, just before typing, so the loop's empty-text rule holds.
        TxtAnimationDescription.text = string.Empty;

        //Activate the seventh description
        string descText = DescriptionText[6];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn7.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn7() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;

            //Activate the eight description
            StartCoroutine(HowToPlayDescription9());
        }
    }

    IEnumerator HowToPlayDescription9() {
        //Deactivate the next button
        NextBtn7.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Fadeout The Animation Text of the Description
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        //Activate Targeted Black Box
        TargetBlackBox.SetTrigger("TargetRaise");
        yield return new WaitForSeconds(1);

        //Fadein The Animation Text of the Description
        HowToPlayAnimationDescription.GetComponent<Transform>().position = new Vector3(0f, -1.25f, 0f);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        TxtAnimationDescription.text = string.Empty;

        //Activate the eight description
        string descText = DescriptionText[7];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn8.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn8() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            //Activate the ninth description
            StartCoroutine(HowToPlayDescription10());
        }
    }

    IEnumerator HowToPlayDescription10() {
        //Deactivate the next button
        NextBtn8.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Fadeout The Animation Text of the Description
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        //Activate Targeted Black Box
        TargetBlackBox.SetTrigger("TargetDontSell");
        yield return new WaitForSeconds(1);

        //Fadein The Animation Text of the Description
        HowToPlayAnimationDescription.GetComponent<Transform>().position = new Vector3(0f, -1.25f, 0f);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        TxtAnimationDescription.text = string.Empty;

        //Activate the ninth description
        string descText = DescriptionText[8];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn9.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn9() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            //Activate the tenth description
            StartCoroutine(HowToPlayDescription11());
        }
    }

    IEnumerator HowToPlayDescription11() {
        //Deactivate the next button
        NextBtn9.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Fadeout The Animation Text of the Description
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        //Activate Targeted Black Box
        TargetBlackBox.SetTrigger("TargetEarn");
        yield return new WaitForSeconds(1);

        //Fadein The Animation Text of the Description
        HowToPlayAnimationDescription.GetComponent<Transform>().position = new Vector3(-1f, 1.76f, 0f);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        TxtAnimationDescription.text = string.Empty;

        //Activate the tenth description
        string descText = DescriptionText[9];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn10.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn10() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            //Activate the eleventh description
            StartCoroutine(HowToPlayDescription12());
        }
    }

    IEnumerator HowToPlayDescription12() {
        //Deactivate the next button
        NextBtn10.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Fadeout The Animation Text of the Description
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        //Activate Targeted Black Box
        TargetBlackBox.SetTrigger("TargetCustomerUI");
        yield return new WaitForSeconds(1);

        //Fadein The Animation Text of the Description
        HowToPlayAnimationDescription.GetComponent<Transform>().position = new Vector3(-1f, 1f, 0f);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        TxtAnimationDescription.text = string.Empty;

        //Activate the eleventh description
        string descText = DescriptionText[10];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn11.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn11() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            //Activate the twelveth description
            StartCoroutine(HowToPlayDescription13());
        }
    }

    IEnumerator HowToPlayDescription13() {
        //Deactivate the next button
        NextBtn11.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Fadeout The Animation Text of the Description
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        //Activate Targeted Black Box
        TargetBlackBox.SetTrigger("TargetStuff");
        yield return new WaitForSeconds(1);

        //Fadein The Animation Text of the Description
        HowToPlayAnimationDescription.GetComponent<Transform>().position = new Vector3(-1f, -0.5f, 0f);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        TxtAnimationDescription.text = string.Empty;

        //Activate the twelveth description
        string descText = DescriptionText[11];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn12.SetActive(true);
    }


    //Button 'Next' When Getting Description
    public void ClickNextBtn12() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            //Activate the thirtheenth description
            StartCoroutine(HowToPlayDescription14());
        }
    }

    IEnumerator HowToPlayDescription14() {
        //Deactivate the next button
        NextBtn12.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Fadeout The Animation Text of the Description
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        //Activate Targeted Black Box
        TargetBlackBox.SetTrigger("TargetTimer");
        yield return new WaitForSeconds(1);

        //Fadein The Animation Text of the Description
        HowToPlayAnimationDescription.GetComponent<Transform>().position = new Vector3(-2f, 1.5f, 0f);
        HowToPlayAnimationDescription.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        TxtAnimationDescription.text = string.Empty;

        //Activate the thirteenth description
        string descText = DescriptionText[12];
        int indexText = 0;
        while (TxtAnimationDescription.text != descText) {
            TxtAnimationDescription.text += descText[indexText];
            indexText++;
            yield return new WaitForSeconds(textSpeed);
        }
        isBtnEnable = true;
        NextBtn13.SetActive(true);
    }


    //Button 'Play' When Getting Description
    public void ClickNextBtn13() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine(HowToPlayDescription15());
        }
    }

    IEnumerator HowToPlayDescription15() {
        //Deactivate the next button
        NextBtn13.SetActive(false);
        TxtAnimationDescription.text = string.Empty;

        //Fadeout The Animation Text of the Description
        HowToPlayAnimationDescription.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        //Deactivate Targeted Black Box
        TargetBlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        //Fadein Black Box
        BlackBox.SetTrigger("HalfFirstFadeIn");
        yield return new WaitForSeconds(1);

        //Fadein UI and Background UI
        PopUpUIBackground.SetTrigger("FadeIn");
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        //Activate Pre-Ingame Question
        Question.SetActive(true);
        FadeUIBackground.SetTrigger("FadeOut");
        // The same Question panel is reused with new text for the second ask. Yes replays the
        // description from the start, and No starts the game.
        Question.transform.FindChild("Description").GetComponent<Text>().text = "Do you still want to learn the tutorial?";

        //Enable the second question
        yield return new WaitForSeconds(1);
        manager.Status = "HowToPlayQuestionMode";
        isBtnEnable = true;

        //Reset the animation
        ResetGame();
    }

    //Reset Game
    private void ResetGame() {
        CustomerQuestion.text = string.Empty;
        // Undoes the FadeOut set on the options during the sell step of the tutorial.
        FadeOptionsBtn.SetTrigger("FadeIn");
        StartCoroutine(HideCustomer());
        // Turning the object off and on again restarts its Animator from the default state. This
        // drops whichever Target highlight the tutorial left it in.
        TargetBlackBox.gameObject.SetActive(false);
        TargetBlackBox.gameObject.SetActive(true);
    }

    //Hide the customer on here
    IEnumerator HideCustomer() {
        Customer.GetComponent<Animator>().SetTrigger("Leave");
        // The half-second wait gives the Leave animation time before the customer is hidden.
        yield return new WaitForSeconds(0.5f);
        Customer.SetActive(false);
    }

    //Button 'No' When Asking How To Play
    public void ClickNoQuestionButton() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;

            //Start the game
            StartCoroutine(PreInGame());
        }
    }

    //The Pre Ingame
    IEnumerator PreInGame() {
        //Fadein Background UI
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        //Disable Question
        Question.SetActive(false);

        //Fadeout Background UI
        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        BlackBox.SetTrigger("HalfLastFadeOut");
        yield return new WaitForSeconds(1);
        manager.Status = "InGameMode";
    }

    //Initialize the button text
    public void CustomerCome() {
        // Button labels come from manager.Price and manager.Raise at the time of the call. This
        // must run after those values are set for the new customer.
        SellBtnTxt.text = "+" + manager.Price + "Dc";
        RaiseBtnTxt.text = "+" + manager.Raise + "Dc";
    }

    //Sell the stuff
    public void ClickSell() {
        // Selling does not set isBtnEnable back to true anywhere in this class, so the next enable
        // has to come through IsBtnEnable. If KindCustomer is none of the three names, the stuff
        // is still sold, but no leave sequence runs and the customer count does not change.
        if (manager.Status == "InGameMode" && isBtnEnable) {
            isBtnEnable = false;

            //Earn Money
            StartCoroutine(EarnMoney(manager.Price));

            //Decrease Stuff
            manager.Stuff--;

            //Smile Animation for customer
            SmileParticle.Play();

            //Thank you depend on the level of the customer
            if (manager.KindCustomer == "Normal") {
                // KindCustomer must match "Normal", "Negotiable" or "Critis" exactly; any other
                // value gets no reply.
                StartCoroutine(CustomerTalkingAndLeave("Thank you"));
            }
            else if(manager.KindCustomer == "Negotiable") {
                StartCoroutine(CustomerTalkingAndLeave("Thanks a lot!!!"));
            }
            else if (manager.KindCustomer == "Critis") {
                StartCoroutine(CustomerTalkingAndLeave("Thanks"));
            }
        }
    }

    //Raise the Price
    public void ClickRaise() {
        // Only a successful raise earns manager.Raise and uses up a book; a refusal earns nothing.
        // If KindCustomer matches no branch, nothing happens and the buttons stay disabled.
        if (manager.Status == "InGameMode" && isBtnEnable) {
            isBtnEnable = false;
            int chance = 0;

            //Random the chance for raising depend on the level of the customer
            if (manager.KindCustomer == "Normal") {
                // Random.Range with int arguments excludes the upper bound, so chance is 0 to 99.
                // A raise succeeds with chance < 40 for Normal (40%), < 60 for Negotiable (60%)
                // and < 20 for Critis (20%).
                chance = Random.Range(0, 100);

                //Success in raising
                if (chance < 40) {
                    SmileParticle.Play();
                    StartCoroutine(EarnMoney(manager.Raise));
                    manager.Stuff--;
                    StartCoroutine(CustomerTalkingAndLeave("Is quite expensive but is fine, I take it"));
                }
                else {
                    SadParticle.Play();
                    StartCoroutine(CustomerTalkingAndLeave("Maybe next time, bye"));
                }
            }
            else if (manager.KindCustomer == "Negotiable") {
                chance = Random.Range(0, 100);
                //Success in raising
                if (chance < 60) {
                    SmileParticle.Play();
                    StartCoroutine(EarnMoney(manager.Raise));
                    manager.Stuff--;
                    StartCoroutine(CustomerTalkingAndLeave("Ok, no problem. Thanks"));
                }
                else {
                    SadParticle.Play();
                    StartCoroutine(CustomerTalkingAndLeave("No thanks"));
                }
            }
            else if (manager.KindCustomer == "Critis") {
                chance = Random.Range(0, 100);
                //Success in raising
                if (chance < 20) {
                    SmileParticle.Play();
                    StartCoroutine(EarnMoney(manager.Raise));
                    manager.Stuff--;
                    StartCoroutine(CustomerTalkingAndLeave("It very expensive but I need it. FINE!!!"));
                }
                else {
                    SadParticle.Play();
                    StartCoroutine(CustomerTalkingAndLeave("Nah, no way!!!"));
                }
            }
        }
    }

    //Don't Sell the Stuff
    public void ClickDontSell() {
        if (manager.Status == "InGameMode" && isBtnEnable) {
            isBtnEnable = false;

            //Sad Animation
            SadParticle.Play();

            //Say depend on the level of the customer
            if (manager.KindCustomer == "Normal") {
                StartCoroutine(CustomerTalkingAndLeave("Ok, I'll go to other store"));
            }
            else if (manager.KindCustomer == "Negotiable") {
                StartCoroutine(CustomerTalkingAndLeave("Ah, I'm very disapointed"));
            }
            else if (manager.KindCustomer == "Critis") {
                StartCoroutine(CustomerTalkingAndLeave("Fine, I go somewhere else"));
            }
        }
    }

    //Animation for earning money
    IEnumerator EarnMoney(int money) {
        InputEarnText.GetComponent<Text>().text = "+" + money + " Dc";
        InputEarnText.SetTrigger("Show");
        yield return new WaitForSeconds(0.75f);
        // Reward is increased only after the 0.75 s floating text, so the HUD total changes after
        // the "+N Dc" popup appears.
        manager.Reward += money;
    }

    //Animation for customer talking and leave
    IEnumerator CustomerTalkingAndLeave(string words) {
        // The option buttons get their FadeIn trigger as soon as a reply starts typing.
        FadeOptionsBtn.SetTrigger("FadeIn");
        CustomerQuestion.text = string.Empty;
        int index = 0;

        //Customer talking
        while (CustomerQuestion.text != words) {
            CustomerQuestion.text += words[index];
            index++;
            yield return new WaitForSeconds(textSpeed);
        }

        //Customer leave
        Customer.GetComponent<Animator>().SetTrigger("Leave");
        // The half-second wait lets the Leave animation play before the object is deactivated.
        yield return new WaitForSeconds(0.5f);
        Customer.SetActive(false);
        // The customer count rises and IsCustomer is cleared only after the leave animation and
        // deactivation. This happens for sales and refusals alike.
        manager.Customer++;
        manager.IsCustomer = false;
        CustomerQuestion.text = string.Empty;
    }

    //Show Game Over Display
    public IEnumerator ShowGameOver() {
        //Add Enterprising Value By 2
        manager.GetComponent<TemplateGameManager>().EnterprisingValue += 2;

        //Fadein Black Box and Background UI
        BlackBox.SetTrigger("HalfFirstFadeIn");
        yield return new WaitForSeconds(1);

        //Fadein UI and Background UI
        PopUpUIBackground.SetTrigger("FadeIn");
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        //Enable The GameOver
        GameOverObj.SetActive(true);

        //Give the game over the text
        GameOverTitle.text = GameOverTitleTemp;
        GameOverDescription.text = GameOverDescriptionTemp;
        // Reward is read when this line runs, so an EarnMoney still inside its 0.75 s wait is not
        // counted in the shown total.
        GameOverReward.text = "This is your reward:\n" + manager.Reward + " Dc";

        //Fadeout Background UI
        FadeUIBackground.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        isBtnEnable = true;
    }

    //Button 'OK' To Take Reward and End The Game
    public void ClickTakeReward() {
        if (isBtnEnable) {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            isBtnEnable = false;

            //Add to money
            manager.GetComponent<TemplateGameManager>().Money += manager.Reward;

            //Change Job
            manager.GetComponent<TemplateGameManager>().UnlockJobArchievement[2]++;
            // CurrJob is set before the scene change starts.
            manager.GetComponent<TemplateGameManager>().CurrJob = "Entrepreneur";

            //Start taking reward
            StartCoroutine(TakeReward());
        }
    }

    //Take Reward, Fadein and End The Game
    IEnumerator TakeReward() {
        //Fadein Background UI
        FadeUIBackground.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        //Disable Game Over
        GameOverObj.SetActive(false);

        //Fadeout Background UI
        FadeUIBackground.SetTrigger("FadeOut");
        PopUpUIBackground.SetTrigger("FadeOut");
        // Clears any FadeIn trigger that has not been consumed, so it cannot fire after the
        // FadeOut and bring the pop-up back.
        PopUpUIBackground.ResetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        //Fadein Black Box
        BlackBox.SetTrigger("HalfLastFadeIn");
        // The one-second wait lets the black box finish fading in before input is cut and the next
        // scene loads.
        yield return new WaitForSeconds(1);

        //Disable EventSystem
        GameObject.Find("EventSystem").SetActive(false);

        //Load Scene
        SceneManager.LoadSceneAsync("BlockD", LoadSceneMode.Additive);
    }
}
