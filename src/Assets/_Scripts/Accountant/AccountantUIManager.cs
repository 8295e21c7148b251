/*
 * Runs the accountant minigame's screen flow: an opening question, a step-by-step tutorial, the
 * pause menu, the game-over panel and the reward hand-off. Most steps pair a public click handler
 * with a private coroutine that fires animator triggers, waits about a second per fade and then
 * re-enables input. The manager's Status string selects the mode, and FixedUpdate watches the
 * paper and correct-button scripts to move the tutorial on. isBtnEnable is one shared input lock:
 * a handler clears it before starting its coroutine, and the coroutine sets it again when its
 * animation is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AccountantUIManager: MonoBehaviour {

	/// <summary>
	/// Looked up by tag in Start, so any handler or FixedUpdate run before Start would find it
	/// null; its Status string is checked against literal mode names throughout.
	/// </summary>
	private AccountMinigameManager manager;

	public Animator BlackBox,
	TargetBlackBox,
	PopUpUIBackground;

	public GameObject Question,
	NextBtn1,
	NextBtn2,
	NextBtn3,
	NextBtn4,
	NextBtn5,
	Description;

	public Animator FadeUIBackground,
	HowToPlayAnimationDescription,
	FadeHowToPlayAnimationDescription;

	public Text TxtAnimationDescription,
	TimerUI,
	ValidUI,
	InvalidUI;

	public GameObject GameOverObj;
	public Text GameOverTitle, GameOverDescription, GameOverReward;

	/// <summary>
	/// isSmallPaperAnim and isCorrectBtnAnim make sure each tutorial reaction in FixedUpdate starts
	/// only once; the two availability flags gate the paper drag and the correct button during the
	/// tutorial.
	/// </summary>
	private bool isBtnEnable,
	isSmallPaperAnim,
	isCorrectBtnAnim,
	isSmallPaperAvailable,
	isAvailableClickCorrect;

	public SmallPaperScript SmallPaper;
	public Animator Paper;
	public CorrectBtnScript CorrectBtn;
	public WrongBtnScript WrongBtn;

	public TextMesh TxtGrandTotalPrice;
	public TextMesh[] TxtQuantity = new TextMesh[2];
	public TextMesh[] TxtTotalPrice = new TextMesh[2];

	public Animator PauseMenuUI;
	public Slider SliderMusic,
	SliderSound;

	/// <summary>
	/// Timer value saved on pause and written back on resume, so the countdown resumes from where
	/// it was paused.
	/// </summary>
	private int tempTime;
	private bool isSoundSettingPlay;

	/// <summary>
	/// Indexed 0 to 6 by the tutorial coroutines HowToPlayDescription2 to HowToPlayDescription8,
	/// one line per step.
	/// </summary>
	private string[] DescriptionText = { "Try to drag paper from files", "You just drag a piece of paper contain balance sheet", "Your job is to check whether the total price is correct or wrong", "Try to choose this button", "If your answer is valid then the paper will collected to valid answer box", "If your answer is invalid then the paper will collected to invalid answer box", "Try to answer the question before time out" };
	private string GameOverWinTitle = "Nice", GameOverLoseTitle = "Not good enough";
	private string GameOverWinDescription = "An accountant is someone who knows the cost of everything and the value of nothing", GameOverLoseDescription = "Next time, please be more carefully";
	/// <summary>
	/// Delay after each typed character; WaitForSeconds resumes at the earliest on the next frame,
	/// so each character takes at least one frame.
	/// </summary>
	private float textSpeed = 0.01f;

	public bool IsBtnEnable {
		get {
			return isBtnEnable;
		}

		set {
			isBtnEnable = value;
		}
	}

	public bool IsSmallPaperAvailable {
		get {
			return isSmallPaperAvailable;
		}

		set {
			isSmallPaperAvailable = value;
		}
	}

	public bool IsAvailableClickCorrect {
		get {
			return isAvailableClickCorrect;
		}
	}

	/// <summary>
	/// Hides every tutorial and game-over element so that only the intro sequence below shows them
	/// again.
	/// </summary>
	void Start() {
		manager = GameObject.FindGameObjectWithTag("AccountantMinigameManager").GetComponent<AccountMinigameManager>();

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

		Paper.gameObject.SetActive(false);

		StartCoroutine(HowToPlayQuestion1());
	}

	/// <summary>
	/// Tutorial step flags and the live HUD are checked here each physics step rather than in event
	/// callbacks.
	/// </summary>
	void FixedUpdate() {
		if(manager.Status == "HowToPlayDescriptionMode") {
			// SmallPaperScript sets IsCollide when the paper reaches its drop zone; the guard
			// keeps the Drag animation and the next step from restarting on later frames while it
			// stays in the zone.
			if(SmallPaper.IsCollide && !isSmallPaperAnim) {
				isSmallPaperAnim = true;
				SmallPaper.GetComponent<Animator>().enabled = true;
				SmallPaper.GetComponent<Animator>().SetTrigger("Drag");

				// Counts the tutorial paper as one valid answer, so HowToPlayDescription6 shows "1
				// / 2"; ResetGame sets it back to 0.
				manager.Valid++;
				StartCoroutine(HowToPlayDescription3());
			} else if(CorrectBtn.IsChosen && !isCorrectBtnAnim) {
				isCorrectBtnAnim = true;
				Paper.SetTrigger("valid");

				StartCoroutine(HowToPlayDescription6());
			}
		}

		// Both totals are fixed at "/ 2".
		if(manager.Status == "InGameMode") {
			TimerUI.text = manager.Timer + " s";
			ValidUI.text = manager.Valid + " / 2";
			InvalidUI.text = manager.Invalid + " / 2";
		}
	}

	/// <summary>
	/// Slider callback that only acts while paused: it stores both slider values on
	/// TemplateGameManager, then applies them to the music source and every sound source.
	/// </summary>
	public void ChangeSound() {
		if(manager.Status == "PauseMode") {
			manager.GetComponent<TemplateGameManager>().VolumeMusic = manager.UiManager.SliderMusic.value;
			manager.GetComponent<TemplateGameManager>().VolumeSound = manager.UiManager.SliderSound.value;
			manager.AudioManager.MusicSrc.volume = manager.GetComponent<TemplateGameManager>().VolumeMusic;
			for(int i = 0; i < manager.AudioManager.SoundSrc.Length; i++) {
				manager.AudioManager.SoundSrc[i].volume = manager.GetComponent<TemplateGameManager>().VolumeSound;
			}
		}
	}

	public void PlayChangeSound() {
		if(manager.Status == "PauseMode") {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
		}
	}

	/// <summary>
	/// Pause is only accepted in game and while no other transition holds the input lock.
	/// </summary>
	public void ClickPauseBtn() {
		if(isBtnEnable && manager.Status == "InGameMode") {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
			isBtnEnable = false;
			StartCoroutine(WaitForPause());
		}
	}

	public void ClickBackPauseBtn() {
		if(isBtnEnable && manager.Status == "PauseMode") {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
			isBtnEnable = false;

			// Time scale must be restored before the coroutine starts, because WaitForSeconds uses
			// scaled time and would never finish at a scale of 0.
			Time.timeScale = 1;
			StartCoroutine(WaitForBackPause());
		}
	}

	/// <summary>
	/// Status switches to PauseMode at once so FixedUpdate stops refreshing the HUD, while the
	/// timer text keeps the saved value.
	/// </summary>
	private IEnumerator WaitForPause() {
		tempTime = manager.Timer;
		manager.Status = "PauseMode";
		TimerUI.text = tempTime + " s";

		BlackBox.SetTrigger("HalfFirstFadeIn");
		yield return new WaitForSeconds(0.5f);
		PauseMenuUI.SetTrigger("Show");
		yield return new WaitForSeconds(0.5f);

		isBtnEnable = true;
		// Freezing time comes last, after the two half-second waits, since those waits would stall
		// at a scale of 0.
		Time.timeScale = 0;
	}

	/// <summary>
	/// Fades the overlay and pause menu out together over one second, then hands control back to
	/// the game.
	/// </summary>
	private IEnumerator WaitForBackPause() {
		BlackBox.SetTrigger("HalfLastFadeOut");
		PauseMenuUI.SetTrigger("Hide");
		yield return new WaitForSeconds(1);

		isBtnEnable = true;
		manager.Status = "InGameMode";
		// Overwrites whatever Timer holds with the value saved when pausing.
		manager.Timer = tempTime;
	}

	//how to play
	private IEnumerator HowToPlayQuestion1() {
		// Intro: darkens the scene, fades in the popup and shows the Yes/No question, about three
		// seconds before input is allowed.
		BlackBox.SetTrigger("HalfFirstFadeOut");
		yield return new WaitForSeconds(1);

		PopUpUIBackground.SetTrigger("FadeIn");
		FadeUIBackground.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);

		Question.SetActive(true);
		FadeUIBackground.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1);

		isBtnEnable = true;
	}

	/// <summary>
	/// Yes starts or restarts the tutorial; this handler also answers the question shown again at
	/// the end of the tutorial.
	/// </summary>
	public void ClickYesQuestionButton() {
		if(isBtnEnable) {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
			isBtnEnable = false;
			manager.Status = "HowToPlayDescriptionMode";

			StartCoroutine(HowToPlayDescription1());
		}
	}

	/// <summary>
	/// Swaps the question for the first description page behind a fade.
	/// </summary>
	private IEnumerator HowToPlayDescription1() {
		FadeUIBackground.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);

		Question.SetActive(false);
		Description.SetActive(true);
		FadeUIBackground.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1);

		isBtnEnable = true;
	}

	public void ClickNextButton() {
		if(isBtnEnable) {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
			isBtnEnable = false;

			StartCoroutine(HowToPlayDescription2());
		}
	}

	/// <summary>
	/// Closes the popup, plays the document highlight, then types the first hint before the paper
	/// drag is allowed.
	/// </summary>
	private IEnumerator HowToPlayDescription2() {
		FadeUIBackground.SetTrigger("FadeIn");
		TxtAnimationDescription.text = string.Empty;
		yield return new WaitForSeconds(1);

		Question.SetActive(false);
		Description.SetActive(false);
		FadeUIBackground.SetTrigger("FadeOut");
		PopUpUIBackground.SetTrigger("FadeOut");
		BlackBox.SetTrigger("HalfLastFadeOut");
		yield return new WaitForSeconds(1);
		// Each tutorial step fires a different TargetBlackBox trigger to highlight the element
		// that step talks about.
		TargetBlackBox.SetTrigger("DocumentAnim");
		yield return new WaitForSeconds(1);

		HowToPlayAnimationDescription.gameObject.SetActive(true);
		HowToPlayAnimationDescription.transform.position = new Vector3(2.46f, -2.76f, 0);
		HowToPlayAnimationDescription.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);
		string temp = DescriptionText[0];
		// Typewriter effect: appends temp[i] until the text equals temp, so the label must start
		// empty; a 28-character line takes 28 passes.
		for(int i = 0; TxtAnimationDescription.text != temp; i++) {
			TxtAnimationDescription.text += temp[i];
			yield return new WaitForSeconds(textSpeed);
		}

		isBtnEnable = true;
		// Drag is allowed only once the hint is fully typed; FixedUpdate then reacts to the paper
		// reaching its drop zone.
		IsSmallPaperAvailable = true;
	}

	/// <summary>
	/// Started once from FixedUpdate after the drop; it replaces the small paper with the full
	/// Paper sheet and explains it.
	/// </summary>
	private IEnumerator HowToPlayDescription3() {
		TxtAnimationDescription.text = string.Empty;

		HowToPlayAnimationDescription.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1.75f);
		Paper.gameObject.SetActive(true);
		SmallPaper.gameObject.SetActive(false);
		TargetBlackBox.SetTrigger("PaperAnim");
		yield return new WaitForSeconds(1);

		HowToPlayAnimationDescription.transform.position = new Vector3(4.43f, -2.76f, 0);
		HowToPlayAnimationDescription.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);
		string temp = DescriptionText[1];
		for(int i = 0; TxtAnimationDescription.text != temp; i++) {
			TxtAnimationDescription.text += temp[i];
			yield return new WaitForSeconds(textSpeed);
		}
		// Each Next button stays hidden until its text is fully typed, so a step cannot be skipped
		// halfway.
		NextBtn1.SetActive(true);
		isBtnEnable = true;
	}

	public void ClickNextBtn1() {
		if(isBtnEnable) {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
			isBtnEnable = false;
			StartCoroutine(HowToPlayDescription4());
		}
	}

	/// <summary>
	/// Highlights the price check and explains it; the tutorial waits for NextBtn2.
	/// </summary>
	private IEnumerator HowToPlayDescription4() {
		NextBtn1.SetActive(false);
		TxtAnimationDescription.text = string.Empty;

		HowToPlayAnimationDescription.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1);
		TargetBlackBox.SetTrigger("ButtonAnim");
		yield return new WaitForSeconds(1);

		HowToPlayAnimationDescription.transform.position = new Vector3(0, 0.84f, 0);
		HowToPlayAnimationDescription.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);
		string temp = DescriptionText[2];
		// The text is cleared again right before typing, since the typewriter loop depends on an
		// empty label.
		TxtAnimationDescription.text = string.Empty;
		for(int i = 0; TxtAnimationDescription.text != temp; i++) {
			TxtAnimationDescription.text += temp[i];
			yield return new WaitForSeconds(textSpeed);
		}
		NextBtn2.SetActive(true);
		isBtnEnable = true;
	}

	public void ClickNextBtn2() {
		if(isBtnEnable) {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
			isBtnEnable = false;
			StartCoroutine(HowToPlayDescription5());
		}
	}

	/// <summary>
	/// Highlights the correct button and then lets CorrectBtnScript accept a tutorial click through
	/// IsAvailableClickCorrect.
	/// </summary>
	private IEnumerator HowToPlayDescription5() {
		NextBtn2.SetActive(false);
		TxtAnimationDescription.text = string.Empty;

		HowToPlayAnimationDescription.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1);
		TargetBlackBox.SetTrigger("CorrectBtnAnim");
		yield return new WaitForSeconds(1);

		HowToPlayAnimationDescription.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);
		string temp = DescriptionText[3];
		TxtAnimationDescription.text = string.Empty;
		for(int i = 0; TxtAnimationDescription.text != temp; i++) {
			TxtAnimationDescription.text += temp[i];
			yield return new WaitForSeconds(textSpeed);
		}
		isBtnEnable = true;
		isAvailableClickCorrect = true;
	}

	/// <summary>
	/// Started once from FixedUpdate after the correct button is chosen; it shows the valid counter
	/// and box.
	/// </summary>
	private IEnumerator HowToPlayDescription6() {
		// Written here because the HUD refresh in FixedUpdate only runs in InGameMode.
		ValidUI.text = manager.Valid + " / 2";
		TxtAnimationDescription.text = string.Empty;

		HowToPlayAnimationDescription.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1);
		TargetBlackBox.SetTrigger("ValidAnim");
		yield return new WaitForSeconds(1);

		HowToPlayAnimationDescription.transform.position = new Vector3(2.46f, -2.76f, 0);
		HowToPlayAnimationDescription.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);
		Paper.gameObject.SetActive(false);
		string temp = DescriptionText[4];
		TxtAnimationDescription.text = string.Empty;
		for(int i = 0; TxtAnimationDescription.text != temp; i++) {
			TxtAnimationDescription.text += temp[i];
			yield return new WaitForSeconds(textSpeed);
		}
		NextBtn3.SetActive(true);
		isBtnEnable = true;
	}

	public void ClickNextBtn3() {
		if(isBtnEnable) {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
			isBtnEnable = false;
			StartCoroutine(HowToPlayDescription7());
		}
	}

	/// <summary>
	/// Explains the invalid box; it needs no player action beyond NextBtn4.
	/// </summary>
	private IEnumerator HowToPlayDescription7() {
		NextBtn3.SetActive(false);
		TxtAnimationDescription.text = string.Empty;

		HowToPlayAnimationDescription.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1);
		Paper.gameObject.SetActive(false);
		TargetBlackBox.SetTrigger("InvalidAnim");
		yield return new WaitForSeconds(1);

		HowToPlayAnimationDescription.transform.position = new Vector3(3.94f, 1.49f, 0);
		HowToPlayAnimationDescription.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);
		string temp = DescriptionText[5];
		TxtAnimationDescription.text = string.Empty;
		for(int i = 0; TxtAnimationDescription.text != temp; i++) {
			TxtAnimationDescription.text += temp[i];
			yield return new WaitForSeconds(textSpeed);
		}
		NextBtn4.SetActive(true);
		isBtnEnable = true;

	}

	public void ClickNextBtn4() {
		if(isBtnEnable) {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
			isBtnEnable = false;
			StartCoroutine(HowToPlayDescription8());
		}
	}

	/// <summary>
	/// Explains the timer, the last explanation before the tutorial loops back to the question.
	/// </summary>
	private IEnumerator HowToPlayDescription8() {
		NextBtn4.SetActive(false);
		TxtAnimationDescription.text = string.Empty;

		HowToPlayAnimationDescription.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1);
		Paper.gameObject.SetActive(false);
		TargetBlackBox.SetTrigger("TimerAnim");
		yield return new WaitForSeconds(1);

		HowToPlayAnimationDescription.transform.position = new Vector3(0.55f, 2.13f, 0);
		HowToPlayAnimationDescription.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);
		string temp = DescriptionText[6];
		TxtAnimationDescription.text = string.Empty;
		for(int i = 0; TxtAnimationDescription.text != temp; i++) {
			TxtAnimationDescription.text += temp[i];
			yield return new WaitForSeconds(textSpeed);
		}
		NextBtn5.SetActive(true);
		isBtnEnable = true;

	}

	public void ClickNextBtn5() {
		if(isBtnEnable) {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
			isBtnEnable = false;
			StartCoroutine(HowToPlayDescription9());
		}
	}

	/// <summary>
	/// Ends the tutorial: restores the dark overlay and popup and asks again, so Yes replays the
	/// tutorial and No starts the game.
	/// </summary>
	private IEnumerator HowToPlayDescription9() {
		NextBtn5.SetActive(false);
		TxtAnimationDescription.text = string.Empty;

		HowToPlayAnimationDescription.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1);
		TargetBlackBox.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1);

		BlackBox.SetTrigger("HalfFirstFadeIn");
		yield return new WaitForSeconds(1);

		PopUpUIBackground.SetTrigger("FadeIn");
		FadeUIBackground.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);

		Question.SetActive(true);
		FadeUIBackground.SetTrigger("FadeOut");
		// Replaces the question's wording for the second time it is asked.
		Question.transform.FindChild("Description").GetComponent<Text>().text = "Do you still want to learn the tutorial?";

		yield return new WaitForSeconds(1);
		// Status and ResetGame take effect only after the fade, just before input is re-enabled.
		manager.Status = "HowToPlayQuestionMode";
		ResetGame();
		isBtnEnable = true;
	}

	/// <summary>
	/// Puts every tutorial object and flag back to its starting state so a replayed tutorial
	/// behaves like the first run.
	/// </summary>
	private void ResetGame() {
		manager.Valid = 0;
		isSmallPaperAnim = false;
		isCorrectBtnAnim = false;
		isSmallPaperAvailable = false;
		SmallPaper.IsCollide = false;
		CorrectBtn.IsChosen = false;
		isAvailableClickCorrect = false;

		SmallPaper.gameObject.SetActive(true);
		// The Animator is disabled so the Drag animation no longer controls the transform set
		// below; FixedUpdate enables it again on the next drop.
		SmallPaper.GetComponent<Animator>().enabled = false;

		// Only x and y are reset, to the origin of the parent; z keeps its current value.
		Vector3 tempPos = SmallPaper.transform.localPosition;
		tempPos.x = 0;
		tempPos.y = 0;
		SmallPaper.transform.localPosition = tempPos;

		Vector3 tempRot = SmallPaper.transform.localEulerAngles;
		tempRot.z = 90;
		SmallPaper.transform.localEulerAngles = tempRot;

		Vector3 tempScale = SmallPaper.transform.localScale;
		tempScale.x = 0.55f;
		tempScale.y = 0.55f;
		SmallPaper.transform.localScale = tempScale;

		CorrectBtn.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
	}

	/// <summary>
	/// No skips the tutorial and starts the timed game.
	/// </summary>
	public void ClickNoQuestionButton() {
		if(isBtnEnable) {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
			isBtnEnable = false;
			StartCoroutine(PreInGame());
		}
	}

	/// <summary>
	/// After the popup fades out and the overlay clears, Status becomes InGameMode, which turns on
	/// the HUD refresh and in-game input.
	/// </summary>
	private IEnumerator PreInGame() {
		FadeUIBackground.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);

		Question.SetActive(false);
		FadeUIBackground.SetTrigger("FadeOut");
		PopUpUIBackground.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1);

		BlackBox.SetTrigger("HalfLastFadeOut");
		yield return new WaitForSeconds(1);

		manager.Status = "InGameMode";

		isBtnEnable = true;
	}

	//In Game
	public IEnumerator ShowGameOver(bool isWin) {
		// Runs on every call, whether the game is won or lost.
		manager.GetComponent<TemplateGameManager>().ConventionalValue += 2;
		BlackBox.SetTrigger("HalfFirstFadeIn");
		yield return new WaitForSeconds(1);

		PopUpUIBackground.SetTrigger("FadeIn");
		FadeUIBackground.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);

		GameOverObj.SetActive(true);
		if(isWin) {
			// Win pays 5 * 26 = 130 and loss pays 5 * 13 = 65; the value is kept on the manager
			// until ClickTakeReward adds it to Money.
			manager.Reward = 5 * 26;
			GameOverTitle.text = GameOverWinTitle;
			GameOverDescription.text = GameOverWinDescription;
			GameOverReward.text = "This is your reward:\n" + manager.Reward + " Dc";
		} else {
			manager.Reward = 5 * 13;
			GameOverTitle.text = GameOverLoseTitle;
			// Only the lose branch sets the font size, so the title keeps the size set here for
			// the rest of the scene.
			GameOverTitle.fontSize = 130;
			GameOverDescription.text = GameOverLoseDescription;
			GameOverReward.text = "This is your reward:\n" + manager.Reward + " Dc";
		}
		FadeUIBackground.SetTrigger("FadeOut");
		yield return new WaitForSeconds(1);

		isBtnEnable = true;
	}

	/// <summary>
	/// Applies the reward and job progress as soon as the button is pressed, before the closing
	/// animation plays.
	/// </summary>
	public void ClickTakeReward() {
		if(isBtnEnable) {
			manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
			isBtnEnable = false;
			manager.GetComponent<TemplateGameManager>().Money += manager.Reward;
			// Index 0 of the job counter list is the slot this minigame increments.
			manager.GetComponent<TemplateGameManager>().UnlockJobArchievement[0]++;
			manager.GetComponent<TemplateGameManager>().CurrJob = "Accountant";
			StartCoroutine(TakeReward());
		}
	}

	private IEnumerator TakeReward() {
		FadeUIBackground.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);

		GameOverObj.SetActive(false);
		FadeUIBackground.SetTrigger("FadeOut");
		PopUpUIBackground.SetTrigger("FadeOut");
		// Clears the FadeIn trigger that was set but not used, so it does not replay the popup
		// later.
		PopUpUIBackground.ResetTrigger("FadeIn");
		yield return new WaitForSeconds(1);

		BlackBox.SetTrigger("HalfLastFadeIn");
		yield return new WaitForSeconds(1);

		// The EventSystem is found by name and disabled before the next scene is loaded additively
		// on top of this one, so it stops handling UI input.
		GameObject.Find("EventSystem").SetActive(false);
		SceneManager.LoadSceneAsync("BlockD", LoadSceneMode.Additive);
	}
}
