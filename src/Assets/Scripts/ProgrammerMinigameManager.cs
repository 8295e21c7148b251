/*
 * Runs the programmer round. It holds the scores, limits and status string that the button and UI
 * scripts read and write, places the three pairs of markers for a chosen level, and runs the
 * timer. Status starts at HowToPlayQuestionMode. When it becomes InGameMode, FixedUpdate starts
 * the countdown and checks the win and lose limits. Reaching either limit, or running out of time,
 * sets GameOverMode and hands off to UiManager.ShowGameOver. PauseMode freezes the countdown
 * without ending it.
 */
using UnityEngine;
using System.Collections;

public class ProgrammerMinigameManager : MonoBehaviour {
    // Managers
    public ProgrammerUIManager UiManager;
    public ProgrammerAudioManager AudioManager;

    // Game Stats
    private string status;
    /// <summary>
    /// Seconds left; CountDown removes one per second spent in InGameMode, so 50 gives about 50
    /// seconds of play.
    /// </summary>
    private int timer = 50;
    private int reward;
    private int rightAnswer;
    /// <summary>
    /// Three found spots win, matching the three marker slots that SetGame lays out.
    /// </summary>
    private int maxRightAnswer = 3;
    private int wrongAnswer;
    /// <summary>
    /// Two wrong answers lose; this class only reads WrongAnswer and never raises it.
    /// </summary>
    private int maxWrongAnswer = 2;
    
    private bool isInGame;
    private Vector3[] PosLeftDiffBtn = new Vector3[3];
	private Vector3[] PosRightDiffBtn = new Vector3[3];
	private Vector2[] SizeColliderDiffBtn = new Vector2[3];
    /// <summary>
    /// Indexed by a marker's ID; a true entry means that spot was already found and cannot score
    /// again.
    /// </summary>
    private bool[] isDiffChosen = new bool [3];

    // Getter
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
    
    public int Reward
    {
        get { return reward; }
        set { reward = value; }
    }
            
    public int RightAnswer
    {
        get { return rightAnswer; }
        set { rightAnswer = value; }
    }

    public int MaxRightAnswer
    {
        get { return maxRightAnswer; }
        set { maxRightAnswer = value; }
    }

    public int WrongAnswer
    {
        get { return wrongAnswer; }
        set { wrongAnswer = value; }
    }

    public int MaxWrongAnswer
    {
        get { return maxWrongAnswer; }
        set { maxWrongAnswer = value; }
    }

    public bool[] IsDiffChosen
    {
        get { return isDiffChosen; }
        set { isDiffChosen = value; }
    }
    
	void Start () {
        Status = "HowToPlayQuestionMode";
        SetGame(0);
	}
    
	void FixedUpdate () {
        // Win/lose condition
        if (Status == "InGameMode")
        {
            // Game Start
            if (!isInGame)
            {
                // isInGame is only ever set to true, so the countdown coroutine starts on the
                // first InGameMode tick and never again.
                isInGame = true;
                StartCoroutine(CountDown());
            }

            // Win Condition
            if (rightAnswer >= maxRightAnswer)
            {
                Status = "GameOverMode";
                StartCoroutine(UiManager.ShowGameOver(true));
            }

            // Lose Condition
            else if (wrongAnswer >= maxWrongAnswer)
            {
                Status = "GameOverMode";
                StartCoroutine(UiManager.ShowGameOver(false));
            }
        }
    }

    /// <summary>
    /// Set each minigame difficulty
    /// </summary>
    /// <param name="number"> Difficulty Level : 0, 1, or 2</param>
    public void SetGame(int number)
    {
        // A number other than 0, 1 or 2 matches no case: positions, sizes and code previews keep
        // their earlier values, and the loop below still reapplies them.
        switch (number)
        {

            // Easy
            case 0:

                // Set the location of different buttons
                PosLeftDiffBtn[0] = new Vector3(-7.43f, -2.35f, 0);
                PosLeftDiffBtn[1] = new Vector3(-9.31f, -3.97f, 0);
                PosLeftDiffBtn[2] = new Vector3(-11.19f, -7.25f, 0);
                PosRightDiffBtn[0] = new Vector3(2.435f, -2.309f, 0);
                PosRightDiffBtn[1] = new Vector3(0.64f, -3.99f, 0);
                PosRightDiffBtn[2] = new Vector3(-1.12f, -7.08f, 0);

				// Set size of different buttons' collider
				SizeColliderDiffBtn[0] = new Vector2(1f, 1f);
				SizeColliderDiffBtn[1] = new Vector2(1f, 1f);
				SizeColliderDiffBtn[2] = new Vector2(1f, 1f);

                // Set the code preview
                UiManager.Code[0].SetActive(true);
                UiManager.Code[1].SetActive(false);
                UiManager.Code[2].SetActive(false);

                break;

            // Medium
            case 1:

                // Set the location of different buttons
                PosLeftDiffBtn[0] = new Vector3(-9.29f, -3.16f, 0);
                PosLeftDiffBtn[1] = new Vector3(-9.515f, -5.764f, 0);
                PosLeftDiffBtn[2] = new Vector3(-9.73f, -7.469f, 0);
                PosRightDiffBtn[0] = new Vector3(0.68f, -3.04f, 0);
                PosRightDiffBtn[1] = new Vector3(0.75f, -5.73f, 0);
                PosRightDiffBtn[2] = new Vector3(0.23f, -7.43f, 0);

				// Set size of different buttons' collider
				SizeColliderDiffBtn[0] = new Vector2(1f, 1f);
				SizeColliderDiffBtn[1] = new Vector2(1f, 1f);
				SizeColliderDiffBtn[2] = new Vector2(1f, 1f);

                // Set the code preview
                UiManager.Code[0].SetActive(false);
                UiManager.Code[1].SetActive(true);
                UiManager.Code[2].SetActive(false);

                break;

            // Hard
            case 2:

                // Set the location of different buttons
                PosLeftDiffBtn[0] = new Vector3(-10.11f, -4.06f, 0);
                PosLeftDiffBtn[1] = new Vector3(-8.483f, -4.059f, 0);
                PosLeftDiffBtn[2] = new Vector3(-9.605f, -6.579f, 0);
                PosRightDiffBtn[0] = new Vector3(0.128f, -4.08f, 0);
                PosRightDiffBtn[1] = new Vector3(1.408f, -4.063f, 0);
                PosRightDiffBtn[2] = new Vector3(0.1f, -6.693f, 0);

				// Set size of different buttons' collider
				SizeColliderDiffBtn[0] = new Vector2(1f, 1f);
				SizeColliderDiffBtn[1] = new Vector2(1f, 1f);
				SizeColliderDiffBtn[2] = new Vector2(1f, 1f);

                // Set the code preview
                UiManager.Code[0].SetActive(false);
                UiManager.Code[1].SetActive(false);
                UiManager.Code[2].SetActive(true);

                break;
        }

		// Runs three times, once per marker pair, so LeftButtonPos and RightButtonPos each need
		// three transforms with a BoxCollider2D; markers hidden in an earlier round are re-enabled
		// here.
		for (int i = 0; i < PosLeftDiffBtn.Length; i++) {

			// Reset the diff
            UiManager.LeftButtonPos[i].gameObject.SetActive(true);
            UiManager.RightButtonPos[i].gameObject.SetActive(true);

			// Set position of diff buttonns
			UiManager.LeftButtonPos [i].localPosition = PosLeftDiffBtn [i];
			UiManager.RightButtonPos [i].localPosition = PosRightDiffBtn [i];

			// Set size of diff buttons' collider
			UiManager.LeftButtonPos[i].GetComponent<BoxCollider2D>().size = SizeColliderDiffBtn[i];
			UiManager.RightButtonPos[i].GetComponent<BoxCollider2D>().size = SizeColliderDiffBtn[i];
		}
	}
    
	/// <summary>
    /// Countdown the timer
    /// </summary>
	IEnumerator CountDown() {
		// Keeps looping through PauseMode so a paused round resumes its count. It stops once the
		// timer reaches zero or the status becomes anything else, such as GameOverMode after a
		// win.
		while ((status == "InGameMode" || status == "PauseMode") 
			&& timer > 0) {
			if (status == "InGameMode")
            {
				// The decrement follows the one-second wait even if the status turned to PauseMode
				// during that wait.
				yield return new WaitForSeconds (1);
				timer -= 1;
			}
			yield return null;
		}

        // Status is still InGameMode here only when the timer ran out, which counts as a loss.
        if (Status == "InGameMode")
        {
            Status = "GameOverMode";
            StartCoroutine(UiManager.ShowGameOver(false));
        }
    }
}
