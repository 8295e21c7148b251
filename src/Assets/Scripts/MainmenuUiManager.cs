/*
 * Drives the main menu's screens and their transitions for the MainMenuManager found by the
 * "MainMenuObj" tag. Each button handler runs only while IsBtnEnable is set. It clears the flag,
 * plays a timed coroutine of fade and Show/Hide animator triggers, and then sets the flag again
 * and writes the new mode into manager.Status. Update maps Escape to the right handler using that
 * Status, and it copies the volume sliders into the manager every frame. Starting or continuing a
 * game fades in a loading screen and loads the target scene additively, while a progress bar and
 * an animated title update.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MainmenuUiManager : MonoBehaviour
{
    private MainMenuManager manager;

    public GameObject LoadingObj;
    public Slider SlideUI;
    public Text TxtProgressTitle;
    public Animator LoadingBackground;

    public GameObject MainMenuUIObj;
    public GameObject CopyrightUIObj;
    public Animator BlackBox;
    public GameObject CreditsObj;
    public Transform CreditsContent;

    public GameObject SettingObj;
    public Slider SliderSound;
    public Slider SliderMusic;

    /// <summary>
    /// Stays false until WaitForStart finishes and again during every transition, so clicks cannot
    /// start overlapping coroutines.
    /// </summary>
    private bool isBtnEnable;
    /// <summary>
    /// Keeps the credits scroll loop in WaitForCredits running; the back button clears it.
    /// </summary>
    private bool isCreditsShow;

    public GameObject PlayMenuUIObj;
    public Button ContinueBtn;

    public Animator QuitUI;
    private bool isQuit;

    /// <summary>
    /// Limits the slider click sound to one per 0.25 s.
    /// </summary>
    private bool isSoundSettingPlay;

    public Animator SharePlaceBtn;
    public GameObject FacebookBtn;
    private bool isShowShare;

    public bool IsBtnEnable
    {
        get { return isBtnEnable; }
        set { isBtnEnable = value; }
    }

    private void Start()
    {
        // Every other method reads manager, so this lookup must succeed before Update runs.
        manager = GameObject.FindGameObjectWithTag("MainMenuObj").GetComponent<MainMenuManager>();

        MainMenuUIObj.SetActive(true);
        LoadingObj.SetActive(false);
        CreditsObj.SetActive(false);
        SettingObj.SetActive(false);
        PlayMenuUIObj.SetActive(false);

        // The Continue button is only ever switched on here; without a save it keeps the state set
        // in the scene.
        if (manager.IsContinue)
        {
            ContinueBtn.interactable = true;
        }

        if (Application.platform != RuntimePlatform.Android)
        {
            FacebookBtn.SetActive(false);
        }

        StartCoroutine(WaitForStart());
    }

    private void Update()
    {
        // Volumes follow the sliders live, but they are saved only when leaving the settings
        // screen.
        manager.VolumeMusic = SliderMusic.value;
        manager.VolumeSound = SliderSound.value;

        if (Input.GetKeyDown(KeyCode.Escape) && isBtnEnable)
        {
            // Escape in "MainMenuMode" opens the quit dialog, and pressing it again in
            // "QuitMenuMode" quits. "PlayMenuMode" and "ShareMode" have no Escape action.
            if (!isQuit && manager.Status == "MainMenuMode")
            {
                ClickQuitBtn();
            }
            else if (manager.Status == "SettingMenuMode")
            {
                ClickBackSettingToMainMenuBtn();
            }
            else if (manager.Status == "CreditsMenuMode")
            {
                ClickBackCreditsToMainMenuBtn();
            }
            else if (manager.Status == "QuitMenuMode")
            {
                manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
                ClickYesQuitBtn();
            }
        }
    }

    public void ClickQuitBtn()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isBtnEnable = false;
            StartCoroutine(WaitForQuitUI());
        }
    }

    /// <summary>
    /// Fades the menu out and the quit dialog in, then waits 1 s in total before accepting input
    /// again.
    /// </summary>
    private IEnumerator WaitForQuitUI()
    {
        BlackBox.SetTrigger("HalfFirstFadeIn");
        MainMenuUIObj.GetComponent<Animator>().SetTrigger("Hide");

        yield return new WaitForSeconds(0.5f);

        QuitUI.SetTrigger("Show");

        yield return new WaitForSeconds(0.5f);

        isQuit = true;
        manager.Status = "QuitMenuMode";
        isBtnEnable = true;
    }

    public void ClickYesQuitBtn()
    {
        if (isBtnEnable)
        {
            Application.Quit();
        }
    }

    public void ClickNoQuitBtn()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isBtnEnable = false;
            // isQuit is cleared at once, but Status returns to "MainMenuMode" only after the close
            // animation.
            isQuit = false;
            StartCoroutine(WaitForCloseQuitUI());
        }
    }

    private IEnumerator WaitForCloseQuitUI()
    {
        BlackBox.SetTrigger("HalfLastFadeOut");
        QuitUI.SetTrigger("Hide");

        yield return new WaitForSeconds(0.5f);

        MainMenuUIObj.GetComponent<Animator>().SetTrigger("Show");

        yield return new WaitForSeconds(0.5f);

        isBtnEnable = true;
        manager.Status = "MainMenuMode";
    }

    private IEnumerator WaitForStart()
    {
        BlackBox.SetTrigger("FadeOut");

        yield return new WaitForSeconds(1f);

        isBtnEnable = true;
        manager.Status = "MainMenuMode";
    }

    public void ClickBackSettingToMainMenuBtn()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
            // This is the one place where slider changes are written to storage.
            manager.Database.SaveVolume(manager.VolumeMusic, manager.VolumeSound);

            isBtnEnable = false;
            StartCoroutine(WaitForBackSettingToMainMenu());
        }
    }

    private IEnumerator WaitForBackSettingToMainMenu()
    {
        SettingObj.GetComponent<Animator>().SetTrigger("Hide");

        yield return new WaitForSeconds(0.5f);

        SettingObj.SetActive(false);
        BlackBox.SetTrigger("HalfLastFadeOut");

        yield return new WaitForSeconds(0.5f);

        MainMenuUIObj.GetComponent<Animator>().SetTrigger("Show");

        yield return new WaitForSeconds(0.5f);

        isBtnEnable = true;
        manager.Status = "MainMenuMode";
    }

    public void ClickContinueGameBtn()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isBtnEnable = false;
            // Continue loads the scene named by the saved player location.
            StartCoroutine(WaitForLoading(manager.CurrPlayerLocation));
        }
    }

    public void ClickNewGameBtn()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isBtnEnable = false;

            // Without a save, the game goes straight to avatar creation. With a save, a confirm
            // panel opens, and its Yes button resets the save first.
            if (!manager.IsContinue)
            {
                StartCoroutine(WaitForLoading("CreateAvatar"));
            }
            else
            {
                StartCoroutine(WaitForPlayMenuUI());
            }
        }
    }

    private IEnumerator WaitForPlayMenuUI()
    {
        BlackBox.SetTrigger("HalfFirstFadeIn");

        yield return new WaitForSeconds(0.5f);

        MainMenuUIObj.GetComponent<Animator>().SetTrigger("Hide");

        yield return new WaitForSeconds(0.7f);

        PlayMenuUIObj.SetActive(true);
        PlayMenuUIObj.GetComponent<Animator>().SetTrigger("Show");

        yield return new WaitForSeconds(0.5f);

        isBtnEnable = true;
        manager.Status = "PlayMenuMode";
    }

    public void ClickYesNewGameBtn()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isBtnEnable = false;
            manager.Database.OnResetSave();
            StartCoroutine(WaitForLoading("CreateAvatar"));
        }
    }

    public void ClickNoNewGameBtn()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isBtnEnable = false;
            StartCoroutine(WaitForBackPlayMenuUIToMainMenu());
        }
    }

    private IEnumerator WaitForBackPlayMenuUIToMainMenu()
    {
        PlayMenuUIObj.GetComponent<Animator>().SetTrigger("Hide");

        yield return new WaitForSeconds(0.5f);

        PlayMenuUIObj.SetActive(false);
        BlackBox.SetTrigger("HalfLastFadeOut");

        yield return new WaitForSeconds(0.5f);

        MainMenuUIObj.GetComponent<Animator>().SetTrigger("Show");

        yield return new WaitForSeconds(0.5f);

        isBtnEnable = true;
        manager.Status = "MainMenuMode";
    }

    public void ClickSettingBtn()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isBtnEnable = false;
            StartCoroutine(WaitForSetting());
        }
    }

    private IEnumerator WaitForSetting()
    {
        BlackBox.SetTrigger("HalfFirstFadeIn");

        yield return new WaitForSeconds(0.5f);

        MainMenuUIObj.GetComponent<Animator>().SetTrigger("Hide");

        yield return new WaitForSeconds(0.7f);

        SettingObj.SetActive(true);
        SettingObj.GetComponent<Animator>().SetTrigger("Show");

        yield return new WaitForSeconds(0.5f);

        isBtnEnable = true;
        manager.Status = "SettingMenuMode";
    }

    public void ClickCreditsBtn()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isBtnEnable = false;
            StartCoroutine(WaitForCredits());
        }
    }

    /// <summary>
    /// This only clears the flag and leaves input enabled. The loop in WaitForCredits sees the
    /// change on the next frame and plays the hide sequence, which sets Status back to
    /// "MainMenuMode".
    /// </summary>
    public void ClickBackCreditsToMainMenuBtn()
    {
        if (isBtnEnable)
        {
            manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

            isCreditsShow = false;
        }
    }

    private IEnumerator WaitForCredits()
    {
        BlackBox.SetTrigger("HalfFirstFadeIn");

        yield return new WaitForSeconds(0.5f);

        MainMenuUIObj.GetComponent<Animator>().SetTrigger("Hide");

        yield return new WaitForSeconds(0.7f);

        CreditsObj.SetActive(true);

        Vector3 tempPos = CreditsContent.localPosition;
        // The roll starts below the view at y = −1500.
        tempPos.y = -1500f;
        CreditsContent.localPosition = tempPos;

        CreditsObj.GetComponent<Animator>().SetTrigger("Show");

        yield return new WaitForSeconds(0.5f);

        isCreditsShow = true;
        isBtnEnable = true;
        manager.Status = "CreditsMenuMode";

        // The content moves up by 0.075 × deltaTime along its local y each frame. Once it passes y
        // = 5600 it jumps back to −1500, so the roll repeats until Back is pressed. x and z are
        // pinned to 0.
        while (isCreditsShow)
        {
            CreditsContent.Translate(0f, 0.075f * Time.deltaTime, 0f);
            tempPos = CreditsContent.localPosition;

            if (CreditsContent.localPosition.y > 5600f)
            {
                tempPos.y = -1500f;
            }

            tempPos.x = 0f;
            tempPos.z = 0f;
            CreditsContent.localPosition = tempPos;

            yield return null;
        }

        CreditsObj.GetComponent<Animator>().SetTrigger("Hide");

        yield return new WaitForSeconds(0.5f);

        CreditsObj.SetActive(false);
        BlackBox.SetTrigger("HalfLastFadeOut");

        yield return new WaitForSeconds(0.5f);

        MainMenuUIObj.GetComponent<Animator>().SetTrigger("Show");

        yield return new WaitForSeconds(0.5f);

        isBtnEnable = true;
        manager.Status = "MainMenuMode";
    }

    private IEnumerator WaitForLoading(string scene)
    {
        LoadingBackground.SetTrigger("FadeIn");

        yield return new WaitForSeconds(0.8f);

        LoadingObj.SetActive(true);
        // The menu scene stays loaded because the load is additive. Removing its EventSystem stops
        // menu input, and the menu camera's AudioListener is turned off alongside the new scene's.
        Destroy(GameObject.Find("EventSystem"));
        Camera.main.GetComponent<AudioListener>().enabled = false;

        // Both coroutines run at the same time: one moves the progress bar and the other animates
        // the title.
        StartCoroutine(LoadNextScene(scene));
        StartCoroutine(LoadingScene());
    }

    private IEnumerator LoadNextScene(string scene)
    {
        AsyncOperation ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scene, UnityEngine.SceneManagement.LoadSceneMode.Additive);

        // Each frame, the slider takes the load's progress value (0 to 1) until the operation
        // reports done.
        while (!ao.isDone)
        {
            SlideUI.value = ao.progress;
            yield return null;
        }
    }

    private IEnumerator LoadingScene()
    {
        int a = 0;

        // Moves one step per frame through four title texts (0→1→2→3→0) and never ends on its own.
        while (true)
        {
            if (a == 0)
            {
                TxtProgressTitle.text = "Loading";
            }
            else if (a == 1)
            {
                TxtProgressTitle.text = ">Loading<";
            }
            else if (a == 2)
            {
                TxtProgressTitle.text = ">>Loading<<";
            }
            else if (a == 3)
            {
                TxtProgressTitle.text = ">>>Loading<<<";
            }

            a++;

            if (a > 3)
            {
                a = 0;
            }

            yield return null;
        }
    }

    public void ChangeSoundSetting()
    {
        // The click plays only while the settings panel is visible and no earlier click is still
        // inside its 0.25 s window.
        if (SettingObj.activeInHierarchy && !isSoundSettingPlay)
        {
            StartCoroutine(PlaySoundSetting());
        }
    }

    private IEnumerator PlaySoundSetting()
    {
        manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
        isSoundSettingPlay = true;
        yield return new WaitForSeconds(0.25f);
        isSoundSettingPlay = false;
    }

    /// <summary>
    /// This toggle does not check IsBtnEnable. While the share panel is open, Status is
    /// "ShareMode", so Escape does nothing.
    /// </summary>
    public void ClickShareBtn()
    {
        if (!isShowShare)
        {
            manager.Status = "ShareMode";
            SharePlaceBtn.SetTrigger("Show");
            isShowShare = true;
        }
        else
        {
            manager.Status = "MainMenuMode";
            SharePlaceBtn.SetTrigger("Hide");
            isShowShare = false;
        }
    }

    /// <summary>
    /// Sharing is handed to the manager; this button exists only on Android, since Start hides it
    /// elsewhere.
    /// </summary>
    public void ClickFacebookBtn()
    {
        manager.ShareToFacebook();
    }

    public void ClickTwitterBtn()
    {
        manager.ShareToTwitter();
    }
}
