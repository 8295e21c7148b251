/*
 * Runs the in-game phone overlay: a HUD clock and date refreshed every half second, and a phone
 * menu that pauses play and leads to personal-status, RIASEC-detail and settings screens. Start
 * picks the GameManager of the active area, and later methods share it, above all its Status
 * string, which switches between "InGameMode" and "PhoneMode". Each click handler checks and
 * clears the isBtnEnable lock, then starts a fade coroutine that sets the lock again at its end,
 * so transitions cannot overlap. Screen coroutines raise Time.timeScale to 1 before waiting and
 * drop it to 0 after, since WaitForSeconds counts scaled time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PhoneUIScript : MonoBehaviour {
    /// <summary>
    /// Set once in Start to the GameManager of the active area; nearly every method dereferences
    /// it, so it must be found before anything else runs.
    /// </summary>
    private GameManager manager;
    public Animator PhoneBg;
    public Animator FadePhoneBg;
    public Text TxtClockUI, TxtDateUI;
    public GameObject NotificationObj, MenuObj;
    public GameObject MainContentObj, PersonalContentObj, SettingContentObj;
    /// <summary>
    /// Input lock shared by the click handlers: cleared when a transition begins and set again when
    /// its coroutine completes, so a second click during a fade is ignored.
    /// </summary>
    private bool isBtnEnable;
    public Text ClockMenuTxt, DateMenuTxt, MoneyMenuTxt;
    public Text GreetingTxt, CurrJobTxt;
    public Animator BlackScreen;
    public Animator AchievementReminder;

    public Image MoodUI;
    public GameObject[] RiasecObj = new GameObject[6];
    public Slider[] SliderRiasec = new Slider[6];
    public LineRenderer[] LineRenderRiasec = new LineRenderer[6];
    public GameObject[] JobArchievement = new GameObject[6];
    public GameObject[] ItemSkillArchievement = new GameObject[8];
    public Text TxtAchievementProgress;
    /// <summary>
    /// AchievementProgress counts unlocked slots and TotalAchievementProgress counts all slots;
    /// both are built in Start and shown as "progress / total" on the personal screen.
    /// </summary>
    private int AchievementProgress, TotalAchievementProgress;
    public Sprite[] MoodType = new Sprite[3];
    /// <summary>
    /// Hour and minute captured when the phone opens; Update writes them back into the manager
    /// every frame in phone mode, holding the game clock at that time until the phone closes.
    /// </summary>
    private int tempHour, tempMinute;

    public bool IsBtnEnable {
        get {
            return isBtnEnable;
        }
        set {
            isBtnEnable = value;
        }
    }

    // Use this for initialization
    void Start() {
        // Cari GameManager dari area yang sedang aktif
        if (GameObject.FindGameObjectWithTag ("BlockAObj") && GameObject.FindGameObjectWithTag ("BlockAObj").GetComponent<BlockManager> ().IsActive) {
            // Tags are checked in a fixed order, and the first tagged object whose BlockManager
            // reports IsActive supplies the manager; an object that exists but is inactive is
            // skipped.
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

        isBtnEnable = true;
        for (int i = 0; i < JobArchievement.Length; i++) {
            // A slot counts as unlocked once its counter in the manager reaches 5; lower values
            // tint the icon mid-grey (0.5). For example, job counters {5,2,0,5,1,0} give two
            // unlocked slots and four greyed ones.
            if(manager.UnlockJobArchievement[i] < 5) {
                JobArchievement[i].transform.GetChild(0).GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            } else {
                AchievementProgress++;
            }
            // The total grows for every slot whatever its state, so with the default six job and
            // eight item slots it ends at 14.
            TotalAchievementProgress++;
        }

        for (int i = 0; i < ItemSkillArchievement.Length; i++) {
            if(manager.UnlockItemSkillArchievement[i] < 5) {
                ItemSkillArchievement[i].transform.GetChild(0).GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            } else {
                AchievementProgress++;
            }
            TotalAchievementProgress++;
        }
        // Matikan Content Manu dan Personal
        MenuObj.SetActive (false);
        // Sub-screens and the RIASEC graph lines start hidden, so opening the phone lands on the
        // main content.
        PersonalContentObj.SetActive (false);
        SettingContentObj.SetActive (false);
        for (int i = 0; i < 6; i++) {
            RiasecObj [i].SetActive (false);
        }
        for (int i = 0; i < 6; i++) {
            LineRenderRiasec [i].gameObject.SetActive (false);
        }

        // Only the first job slot whose counter equals exactly 5 is lit and announced through the
        // achievement reminder, then the loop stops. This call leaves AchievementProgress
        // unchanged; the loop above has already counted that slot.
        for (int i = 0; i < manager.UnlockJobArchievement.Length; i++) {
            if(manager.UnlockJobArchievement[i] == 5) {
                EnableJobAchievement(i);
                break;
            }
        }

        // Waktu dan Tanggal
        StartCoroutine (FormatTime ());
	}

    /// <summary>
    /// Opens the phone only from normal play. The current time is saved first, so Update can hold
    /// the clock at that value while the phone is shown.
    /// </summary>
    public void ClickPhone() {
        if (isBtnEnable && manager.Status == "InGameMode")
        {
            manager.AudioManager.PlaySound (manager.AudioManager.ButtonClip);
            tempHour = manager.Hour;
            tempMinute = manager.Minutes;
            isBtnEnable = false;
            StartCoroutine (ShowPhone ());
        }
    }

    public void ClickPersonalBtn() {
        if (isBtnEnable && manager.Status == "PhoneMode") {
            manager.AudioManager.PlaySound (manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            // Time is unpaused before the coroutine starts because its WaitForSeconds uses scaled
            // time and would stall at timeScale 0; ShowStatus pauses again at its end.
            Time.timeScale = 1;
            CurrJobTxt.text = "Current Job:\n" + manager.CurrJob;
            // Rebuilt on each visit, so item and skill unlocks counted by
            // EnableItemSkillAchievement during play show up here.
            TxtAchievementProgress.text = AchievementProgress + " / " + TotalAchievementProgress;
            StartCoroutine(ShowStatus());
        }
    }

    public void ClickSettingBtn() {
        if (isBtnEnable && manager.Status == "PhoneMode")
        {
            print(manager.VolumeSound);
            manager.AudioManager.PlaySound (manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            Time.timeScale = 1f;
            print(manager.VolumeSound);
            // The settings sliders are loaded from the manager's stored volumes each time the
            // screen opens.
            manager.GetComponent<BlockManager>().UiManager.SliderMusic.value = manager.VolumeMusic;
            print(manager.VolumeSound);
            manager.GetComponent<BlockManager>().UiManager.SliderSound.value = manager.VolumeSound;
            print(manager.VolumeSound);
            StartCoroutine(ShowSettingContent());
        }
    }

    void Update ()
    {
        // During play, Escape opens the phone. In phone mode it takes the exit path through
        // ClickExitBtn, not the back-to-game path.
        if (Input.GetKeyDown (KeyCode.Escape)) {
            if (manager.Status == "InGameMode") {
                ClickPhone ();
            } else if (manager.Status == "PhoneMode") {
                ClickExitBtn ();
            }
        }

        // Outside phone mode, the mood icon follows the manager's WorkTimes count: 0, 1, 2 and
        // 3-or-more each choose the MoodType sprite at that index.
        if (manager.Status != "PhoneMode")
        {
            if (manager.WorkTimes == 0)
            {
                MoodUI.sprite = MoodType[0];
            }
            else if (manager.WorkTimes == 1)
            {
                MoodUI.sprite = MoodType[1];
            }
            else if (manager.WorkTimes == 2)
            {
                MoodUI.sprite = MoodType[2];
            }
            else if (manager.WorkTimes >= 3)
            {
                MoodUI.sprite = MoodType[3];
            }
        }
        else if (manager.Status == "PhoneMode")
        {
            // Runs every frame while the phone is open and overwrites any time the manager has
            // advanced, so the in-game clock stays at the moment the phone was opened.
            manager.GetComponent<GameManager>().Hour = tempHour;
            manager.GetComponent<GameManager>().Minutes = tempMinute;
        }
    }

    /// <summary>
    /// Fades in, swaps the main content for settings while the screen is covered, fades out, then
    /// pauses again; each wait is half a second of scaled time.
    /// </summary>
    IEnumerator ShowSettingContent() {
        FadePhoneBg.SetTrigger ("FadeIn");
        yield return new WaitForSeconds (0.5f);
        MainContentObj.SetActive (false);
        SettingContentObj.SetActive (true);
        FadePhoneBg.SetTrigger ("FadeOut");
        yield return new WaitForSeconds (0.5f);
        Time.timeScale = 0;
        isBtnEnable = true;
    }

    public void ClickBackSettingToMainContent() {
        if (isBtnEnable && manager.Status == "PhoneMode") {
            manager.AudioManager.PlaySound (manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine (HideSettingAndShowMainContent ());
        }
    }

    IEnumerator HideSettingAndShowMainContent() {
        FadePhoneBg.SetTrigger ("FadeIn");
        // Raised to 1 before the wait because the handler leaves timeScale at 0 here, and a scaled
        // wait would never finish.
        Time.timeScale = 1;
        yield return new WaitForSeconds (0.5f);
        MainContentObj.SetActive (true);
        SettingContentObj.SetActive (false);
        FadePhoneBg.SetTrigger ("FadeOut");
        yield return new WaitForSeconds (0.5f);
        Time.timeScale = 0;
        isBtnEnable = true;
    }

    /// <summary>
    /// Covers the screen, switches to the personal screen, scales the RIASEC sliders and draws the
    /// lines joining their handles, then uncovers the screen and pauses.
    /// </summary>
    IEnumerator ShowStatus() {
        FadePhoneBg.SetTrigger ("FadeIn");
        yield return new WaitForSeconds (0.5f);
        MainContentObj.SetActive (false);
        PersonalContentObj.SetActive (true);

        // Slider i shows tempArray[i], read in the order realistic, investigative, artistic,
        // social, enterprising, conventional.
        int maxValue = 0;
        int[] tempArray = new int[] {manager.RealisticValue, manager.InvestigativeValue, 
            manager.ArtisticValue, manager.SocialValue, manager.EnterprisingValue, manager.ConventionalValue};
        for (int i = 0; i < 6; i++) {
            if (maxValue < tempArray [i]) {
                maxValue = tempArray [i];
            }
        }

        for (int i = 0; i < 6; i++) {
            // All sliders share one scale, the largest value plus 2, so the biggest bar stops
            // short of the end. For values {3,7,1,0,4,2} the maximum is 7, every maxValue becomes
            // 9 and the fills run 3/9, 7/9 and so on; if all are 0 each maxValue is 2 and every
            // bar is empty.
            SliderRiasec [i].maxValue = maxValue + 2;
            SliderRiasec [i].value = tempArray[i];
        }

        Vector3 tempPos = new Vector3 ();
        // Line i joins slider handle i to handle i+1, and the sixth line joins handle 5 back to
        // handle 0, closing a six-sided outline through the handle positions.
        for (int i = 0; i < 6; i++) {
            LineRenderRiasec [i].gameObject.SetActive (true);
            if (i < 5) {
                // The child named "Handle Slide Area" is looked up by name, and its first child
                // supplies the world position.
                tempPos = SliderRiasec [i].transform.FindChild ("Handle Slide Area").GetChild (0).position;
                // Each end point is moved 0.002 toward negative z from the handle's position, a
                // small depth offset between line and handle.
                tempPos.z -= 0.002f;
                LineRenderRiasec [i].SetPosition (0, tempPos);
                tempPos = SliderRiasec [i+1].transform.FindChild ("Handle Slide Area").GetChild (0).position;
                tempPos.z -= 0.002f;
                LineRenderRiasec [i].SetPosition (1, tempPos);
            } else {
                tempPos = SliderRiasec [i].transform.FindChild ("Handle Slide Area").GetChild (0).position;
                tempPos.z -= 0.002f;
                LineRenderRiasec [i].SetPosition (0, tempPos);
                tempPos = SliderRiasec [0].transform.FindChild ("Handle Slide Area").GetChild (0).position;
                tempPos.z -= 0.002f;
                LineRenderRiasec [i].SetPosition (1, tempPos);
            }
        }

        FadePhoneBg.SetTrigger ("FadeOut");
        yield return new WaitForSeconds (0.5f);
        Time.timeScale = 0;
        isBtnEnable = true;
    }

    public void ClickBackPersonalToMainContent() {
        if (isBtnEnable && manager.Status == "PhoneMode") {
            manager.AudioManager.PlaySound (manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine (HidePersonalAndShowMainContent ());
        }
    }

    IEnumerator HidePersonalAndShowMainContent() {
        // The graph lines are switched off before the fade starts, the same state Start leaves
        // them in until ShowStatus draws them again.
        for (int i = 0; i < 6; i++) {
            LineRenderRiasec [i].gameObject.SetActive (false);
        }

        FadePhoneBg.SetTrigger ("FadeIn");
        Time.timeScale = 1;
        yield return new WaitForSeconds (0.5f);
        MainContentObj.SetActive (true);
        PersonalContentObj.SetActive (false);
        FadePhoneBg.SetTrigger ("FadeOut");
        yield return new WaitForSeconds (0.5f);
        Time.timeScale = 0;
        isBtnEnable = true;
    }

    public void ClickBackToGameBtn() {
        if (isBtnEnable && manager.Status == "PhoneMode") {
            manager.AudioManager.PlaySound (manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            // Unpaused here and not paused again; HidePhone then returns the status to play mode.
            Time.timeScale = 1;
            StartCoroutine (HidePhone ());
        }
    }

    /// <summary>
    /// Unlike the other handlers, this one does not require phone mode. When the phone is open it
    /// sets the UI manager's IsPhoneMode flag before handing off to ClickQuitBtn.
    /// </summary>
    public void ClickExitBtn() {
        if (isBtnEnable) {
            isBtnEnable = false;
            Time.timeScale = 1;
            manager.AudioManager.PlaySound (manager.AudioManager.ButtonClip);
            if (manager.Status == "PhoneMode") {
                manager.GetComponent<BlockManager> ().UiManager.IsPhoneMode = true;
            }
            manager.GetComponent<BlockManager> ().UiManager.ClickQuitBtn ();
        }
    }

    /// <summary>
    /// Status switches to phone mode at once, before the half-second wait, so Update starts holding
    /// the clock immediately and Escape now routes to the exit path.
    /// </summary>
    IEnumerator ShowPhone() {
        BlackScreen.SetTrigger ("HalfFirstFadeIn");
        FadePhoneBg.SetTrigger ("FadeIn");
        manager.Status = "PhoneMode";
        PhoneBg.SetTrigger ("Show");
        yield return new WaitForSeconds (0.5f);
        NotificationObj.SetActive (false);
        MenuObj.SetActive (true);
        isBtnEnable = true;
        FadePhoneBg.SetTrigger ("FadeOut");
        // The phone background's first child button is disabled while the phone is open, so a
        // click on it cannot start ShowPhone again; HidePhone re-enables it.
        PhoneBg.transform.GetChild (0).GetComponent<Button> ().enabled = false;
        // Pauses only after the fade wait; the date, money and greeting below are filled in
        // straight after, in the same frame.
        Time.timeScale = 0;

        // Converts the 24-hour clock: hours 0 and 12 show as 12, and other hours show as Hour mod
        // 12, padded to two digits. Hour 0, minute 5 gives "12:05 AM"; hour 13 gives "01:05 PM";
        // hour 12 gives "12:05 PM".
        if (manager.Hour < 12) {
            if (manager.Hour%12 == 0) {
                ClockMenuTxt.text = "12:" + manager.Minutes.ToString("D2") + " AM";
            } else {
                ClockMenuTxt.text = (manager.Hour%12).ToString("D2") + ":" + manager.Minutes.ToString("D2") + " AM";
            }
        } else {
            if (manager.Hour%12 == 0) {
                ClockMenuTxt.text = "12:" + manager.Minutes.ToString ("D2") + " PM";
            } else {
                ClockMenuTxt.text = (manager.Hour%12).ToString("D2") + ":" + manager.Minutes.ToString("D2") + " PM";
            }
        }
        string currDay = string.Empty;
        // Days 1 to 7 map to Mon through Sun; a value outside that range leaves the name empty,
        // and so does a month outside 1 to 12.
        switch (manager.Day) {
            case 1: currDay = "Mon"; break;
            case 2: currDay = "Tue"; break;
            case 3: currDay = "Wed"; break;
            case 4: currDay = "Thu"; break;
            case 5: currDay = "Fri"; break;
            case 6: currDay = "Sat"; break;
            case 7: currDay = "Sun"; break;
        }
        string currMonth = string.Empty;
        switch (manager.Month) {
            case 1: currMonth = "Jan"; break;
            case 2: currMonth = "Feb"; break;
            case 3: currMonth = "Mar"; break;
            case 4: currMonth = "Apr"; break;
            case 5: currMonth = "Mei"; break;
            case 6: currMonth = "Jun"; break;
            case 7: currMonth = "Jul"; break;
            case 8: currMonth = "Aug"; break;
            case 9: currMonth = "Sep"; break;
            case 10: currMonth = "Oct"; break;
            case 11: currMonth = "Nov"; break;
            case 12: currMonth = "Dec"; break;
        }
        DateMenuTxt.text = currDay + ", " + manager.Date + " " + currMonth + " " + manager.Year;

        MoneyMenuTxt.text = manager.Money + " Đc";

        // Greeting bands: 6–11 morning, 12–16 afternoon, 17–19 evening, 20 and up or 0–5 night.
        // Hour 17, for example, gives "Good Evening, " plus the player name.
        if (manager.Hour >= 6 && manager.Hour < 12) {
            GreetingTxt.text = "Good Morning, " + manager.PlayerName;
        } else if (manager.Hour >= 12 && manager.Hour < 17) {
            GreetingTxt.text = "Good Afternoon, " + manager.PlayerName;
        } else if (manager.Hour >= 17 && manager.Hour < 20) {
            GreetingTxt.text = "Good Evening, " + manager.PlayerName;
        } else if ((manager.Hour >= 20 && manager.Hour <= 24) || (manager.Hour >= 0 && manager.Hour < 6)) {
            GreetingTxt.text = "Good Night, " + manager.PlayerName;
        }
    }

    /// <summary>
    /// Mirrors ShowPhone but leaves timeScale alone, since ClickBackToGameBtn has already set it to
    /// 1.
    /// </summary>
    IEnumerator HidePhone() {
        BlackScreen.SetTrigger ("HalfLastFadeOut");
        FadePhoneBg.SetTrigger ("FadeIn");
        manager.Status = "InGameMode";
        PhoneBg.SetTrigger ("Hide");
        yield return new WaitForSeconds (0.5f);
        NotificationObj.SetActive (true);
        MenuObj.SetActive (false);
        isBtnEnable = true;
        FadePhoneBg.SetTrigger ("FadeOut");
        // The button is restored so a click on it can open the phone again.
        PhoneBg.transform.GetChild (0).GetComponent<Button> ().enabled = true;
    }

    public void ClickRiasecBtn(int index) {
        if (isBtnEnable && manager.Status == "PhoneMode") {
            manager.AudioManager.PlaySound (manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine (WaitForRiasecBtn (index));
        }
    }

    /// <summary>
    /// The wait completes because timeScale is set to 1 first; timeScale returns to 0 right after
    /// the fade-out trigger, with no second wait.
    /// </summary>
    IEnumerator WaitForRiasecBtn(int index) {
        
        Time.timeScale = 1;
        FadePhoneBg.SetTrigger ("FadeIn");
        yield return new WaitForSeconds (0.5f);
        PersonalContentObj.SetActive (false);
        // index, passed in from the button, chooses which detail panel replaces the personal
        // screen and must be a valid index into RiasecObj.
        RiasecObj [index].SetActive (true);
        FadePhoneBg.SetTrigger ("FadeOut");
        
        Time.timeScale = 0;
        isBtnEnable = true;
    }

    public void ClickBackRiasecToMainContentBtn(int index) {
        if (isBtnEnable && manager.Status == "PhoneMode") {
            manager.AudioManager.PlaySound (manager.AudioManager.ButtonClip);
            isBtnEnable = false;
            StartCoroutine (WaitForBackRiasecToMainContentBtn (index));
        }
    }

    /// <summary>
    /// Reverses WaitForRiasecBtn: the detail panel at index is hidden and the personal screen is
    /// shown again.
    /// </summary>
    IEnumerator WaitForBackRiasecToMainContentBtn(int index) {
        Time.timeScale = 1;
        FadePhoneBg.SetTrigger ("FadeIn");
        yield return new WaitForSeconds (0.5f);
        PersonalContentObj.SetActive (true);
        RiasecObj [index].SetActive (false);
        FadePhoneBg.SetTrigger ("FadeOut");

        Time.timeScale = 0;
        isBtnEnable = true;
    }

    /// <summary>
    /// Runs for the component's lifetime after Start launches it. Each pass writes the date and a
    /// colon-separated 12-hour time and waits half a second; in play mode it then rewrites the time
    /// with a space instead of the colon for another half second, so the colon blinks once a
    /// second.
    /// </summary>
    IEnumerator FormatTime() {
        while (true) {
            string currDay = string.Empty;
            switch (manager.Day) {
                case 1: currDay = "Mon"; break;
                case 2: currDay = "Tue"; break;
                case 3: currDay = "Wed"; break;
                case 4: currDay = "Thu"; break;
                case 5: currDay = "Fri"; break;
                case 6: currDay = "Sat"; break;
                case 7: currDay = "Sun"; break;
            }
            string currMonth = string.Empty;
            switch (manager.Month) {
                case 1: currMonth = "Jan"; break;
                case 2: currMonth = "Feb"; break;
                case 3: currMonth = "Mar"; break;
                case 4: currMonth = "Apr"; break;
                case 5: currMonth = "Mei"; break;
                case 6: currMonth = "Jun"; break;
                case 7: currMonth = "Jul"; break;
                case 8: currMonth = "Aug"; break;
                case 9: currMonth = "Sep"; break;
                case 10: currMonth = "Oct"; break;
                case 11: currMonth = "Nov"; break;
                case 12: currMonth = "Dec"; break;
            }
            TxtDateUI.text = currDay + ", " + manager.Date + " " + currMonth + " " + manager.Year;

            if (manager.Hour < 12) {
                if (manager.Hour % 12 == 0) {
                    TxtClockUI.text = "12:" + manager.Minutes.ToString ("D2") + " AM";
                } else {
                    TxtClockUI.text = (manager.Hour % 12).ToString ("D2") + ":" + manager.Minutes.ToString ("D2") + " AM";
                }
            } else {
                if (manager.Hour % 12 == 0) {
                    TxtClockUI.text = "12:" + manager.Minutes.ToString("D2") + " PM";
                } else {
                    TxtClockUI.text = (manager.Hour % 12).ToString ("D2") + ":" + manager.Minutes.ToString ("D2") + " PM";
                }
            }
            // A scaled-time wait: while the phone holds timeScale at 0, this loop stalls and the
            // HUD keeps the last text shown.
            yield return new WaitForSeconds (0.5f);

            if (manager.Status == "InGameMode") {
                if (manager.Hour < 12) {
                    if (manager.Hour % 12 == 0) {
                        TxtClockUI.text = "12 " + manager.Minutes.ToString ("D2") + " AM";
                    } else {
                        TxtClockUI.text = (manager.Hour % 12).ToString ("D2") + " " + manager.Minutes.ToString ("D2") + " AM";
                    }
                } else {
                    if (manager.Hour % 12 == 0) {
                        TxtClockUI.text = "12 " + manager.Minutes.ToString("D2") + " PM";
                    } else {
                        TxtClockUI.text = (manager.Hour % 12).ToString ("D2") + " " + manager.Minutes.ToString ("D2") + " PM";
                    }
                }
                yield return new WaitForSeconds (0.5f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Lights an item or skill slot at full colour, copies its icon (child 0) and label text (child
    /// 1) into the reminder's children 1 and 2, fires the reminder's "Show" trigger and adds one to
    /// the progress count.
    /// </summary>
    public void EnableItemSkillAchievement(int index) {
        ItemSkillArchievement[index].transform.GetChild(0).GetComponent<Image>().color = new Color(1f, 1f, 1f);
        AchievementReminder.transform.GetChild (1).gameObject.GetComponent<Image> ().sprite = 
            ItemSkillArchievement[index].transform.GetChild(0).GetComponent<Image>().sprite; 
        AchievementReminder.transform.GetChild(2).gameObject.GetComponent<Text>().text = ItemSkillArchievement[index].transform.GetChild(1).GetComponent<Text>().text;
        AchievementReminder.SetTrigger("Show");
        AchievementProgress++;
    }

    /// <summary>
    /// Does the same display steps as EnableItemSkillAchievement for a job slot, but leaves the
    /// progress count unchanged.
    /// </summary>
    public void EnableJobAchievement(int index) {
        JobArchievement[index].transform.GetChild(0).GetComponent<Image>().color = new Color(1f, 1f, 1f);
        AchievementReminder.transform.GetChild(1).gameObject.GetComponent<Image>().sprite =
            JobArchievement[index].transform.GetChild(0).GetComponent<Image>().sprite;
        AchievementReminder.transform.GetChild(2).gameObject.GetComponent<Text>().text = JobArchievement[index].transform.GetChild(1).GetComponent<Text>().text;
        AchievementReminder.SetTrigger("Show");
    }
}
