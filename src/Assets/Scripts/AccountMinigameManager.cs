/*
 * Runs a two-row bill-checking minigame as a string state machine held in Status. Start copies the
 * saved volumes from the TemplateGameManager on the same object into the sliders and audio
 * sources. While Status is "InGameMode", Update starts the countdown once and opens the bill when
 * the small paper collides. Opening the bill calls SetNumber, which fills in quantities and totals
 * that are sometimes wrong. CorrectAnswer or WrongAnswer then compares those totals with quantity
 * times unit price and feeds WaitForResultAnswer, which raises Valid or Invalid and resets the
 * papers for the next bill. Two valid answers win; two invalid answers, or the timer reaching
 * zero, lose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AccountMinigameManager : MonoBehaviour
{
    public AccountantUIManager UiManager;
    public AccountantAudioManager AudioManager;

    private string status;
    /// <summary>
    /// Seconds left in the round; CountDown takes one off for each second spent in "InGameMode".
    /// </summary>
    private int timer = 50;
    /// <summary>
    /// Per-row arrays, indexed by the row loops over UiManager.TxtQuantity, so that array must have
    /// no more than 2 entries.
    /// </summary>
    private int[] qty = new int[2];
    private int[] totalPrice = new int[2];
    /// <summary>
    /// Unit price of each row; SetNumber and both answer checks use it as qty[a] * price[a].
    /// </summary>
    private int[] price = new int[] { 50, 20 };
    private int valid;
    private int invalid;
    private int reward;
    /// <summary>
    /// Sum of the displayed row totals, including any wrong ones.
    /// </summary>
    private int grandTotalPrice;
    private bool isSmallPaperDrag;
    /// <summary>
    /// Keeps Update from starting a second CountDown coroutine.
    /// </summary>
    private bool isInGame;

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

    public int Valid
    {
        get { return valid; }
        set { valid = value; }
    }

    public int Invalid
    {
        get { return invalid; }
        set { invalid = value; }
    }

    public int Reward
    {
        get { return reward; }
        set { reward = value; }
    }

    public bool IsSmallPaperDrag
    {
        get { return isSmallPaperDrag; }
        set { isSmallPaperDrag = value; }
    }

    private void Start()
    {
        // Update does nothing until other code switches Status to "InGameMode".
        Status = "HowToPlayQuestionMode";

        UiManager.SliderMusic.value = GetComponent<TemplateGameManager>().VolumeMusic;
        UiManager.SliderSound.value = GetComponent<TemplateGameManager>().VolumeSound;
        AudioManager.MusicSrc.volume = GetComponent<TemplateGameManager>().VolumeMusic;

        for(int a = 0; a < AudioManager.SoundSrc.Length; a++)
        {
            AudioManager.SoundSrc[a].volume = GetComponent<TemplateGameManager>().VolumeSound;
        }

    }

    private void Update()
    {
        if (Status == "InGameMode")
        {
            if (!isInGame)
            {
                isInGame = true;
                StartCoroutine(CountDown());
            }

            // The drag flag stops a new paper animation from starting on every frame the collision
            // stays set; WaitForResultAnswer clears it again.
            if (UiManager.SmallPaper.IsCollide && !IsSmallPaperDrag)
            {
                IsSmallPaperDrag = true;

                StartCoroutine(WaitForSmallPaperAnim());
            }

            // These counters change only after WaitForResultAnswer's 1.5 s delay. Valid is tested
            // first, and once Status leaves "InGameMode" this block stops running.
            if (Valid == 2)
            {
                Status = "GameOverMode";
                StartCoroutine(UiManager.ShowGameOver(true));
            }
            else if (Invalid == 2)
            {
                Status = "GameOverMode";
                StartCoroutine(UiManager.ShowGameOver(false));
            }
        }
    }

    private IEnumerator CountDown()
    {
        // The loop keeps running through "PauseMode" without counting down; yield return null
        // stops a paused loop from spinning within one frame. A second that began in "InGameMode"
        // is still counted if the game is paused during the wait.
        while ((status == "InGameMode" || status == "PauseMode") && timer > 0)
        {
            if (status == "InGameMode")
            {
                yield return new WaitForSeconds(1f);
                timer--;
            }

            yield return null;
        }

        // This is reached only when the timer hits 0 during play; if Update already set
        // "GameOverMode", no second game-over screen starts.
        if (Status == "InGameMode")
        {
            Status = "GameOverMode";
            StartCoroutine(UiManager.ShowGameOver(false));
        }
    }

    private IEnumerator WaitForSmallPaperAnim()
    {
        UiManager.SmallPaper.GetComponent<Animator>().enabled = true;
        UiManager.SmallPaper.GetComponent<Animator>().SetTrigger("Drag");

        yield return new WaitForSeconds(0.5f);

        UiManager.Paper.gameObject.SetActive(true);

        // The Animator is turned off before the transform is reset, so the animation no longer
        // drives these values.
        UiManager.SmallPaper.GetComponent<Animator>().enabled = false;

        Vector3 tempPos = UiManager.SmallPaper.transform.localPosition;
        tempPos.x = 0;
        tempPos.y = 0;
        UiManager.SmallPaper.transform.localPosition = tempPos;

        tempPos = UiManager.SmallPaper.transform.localEulerAngles;
        tempPos.z = 90;
        UiManager.SmallPaper.transform.localEulerAngles = tempPos;

        tempPos = UiManager.SmallPaper.transform.localScale;
        tempPos.x = 0.55f;
        tempPos.y = 0.55f;
        UiManager.SmallPaper.transform.localScale = tempPos;

        // Clearing IsCollide keeps Update from reopening the bill until the paper collides again.
        UiManager.SmallPaper.IsCollide = false;
        UiManager.SmallPaper.gameObject.SetActive(false);

        SetNumber();
    }

    public void CorrectAnswer()
    {
        // Any row whose shown total differs from quantity × price makes "correct" the wrong call.
        // For example, 3 × 50 = 150 with 140 shown gives "invalid".
        for(int a = 0; a < UiManager.TxtQuantity.Length; a++)
        {
            if(totalPrice[a] != qty[a] * price[a])
            {
                StartCoroutine(WaitForResultAnswer("invalid"));
                AudioManager.PlaySound(AudioManager.InvalidClip);
                return;
            }
        }

        StartCoroutine(WaitForResultAnswer("valid"));
        AudioManager.PlaySound(AudioManager.ValidClip);
    }

    public void WrongAnswer()
    {
        // This mirrors CorrectAnswer: the answer counts as valid when at least one row is wrong.
        for (int a = 0; a < UiManager.TxtQuantity.Length; a++)
        {
            if (totalPrice[a] != qty[a] * price[a])
            {
                StartCoroutine(WaitForResultAnswer("valid"));
                AudioManager.PlaySound(AudioManager.ValidClip);
                return;
            }
        }

        StartCoroutine(WaitForResultAnswer("invalid"));
        AudioManager.PlaySound(AudioManager.InvalidClip);
    }

    private IEnumerator WaitForResultAnswer(string result)
    {
        UiManager.Paper.enabled = true;

        UiManager.Paper.SetTrigger(result);

        // The result animation plays first; the counter rises only after it, which delays the
        // game-over check in Update.
        yield return new WaitForSeconds(1.5f);

        if (result == "valid")
        {
            Valid++;
        }
        else
        {
            Invalid++;
        }

        IsSmallPaperDrag = false;

        UiManager.Paper.enabled = false;

        UiManager.CorrectBtn.GetComponent<SpriteRenderer>().color = new Color(255f, 255f, 255f);
        UiManager.WrongBtn.GetComponent<SpriteRenderer>().color = new Color(255f, 255f, 255f);

        // Only x and y are set here, so the Paper's z comes from the SmallPaper's position.
        Vector3 tempPos = UiManager.SmallPaper.transform.localPosition;
        tempPos.x = 0f;
        tempPos.y = -0.53f;
        UiManager.Paper.transform.localPosition = tempPos;

        tempPos = UiManager.Paper.transform.localEulerAngles;
        tempPos.z = 0f;
        UiManager.Paper.transform.localEulerAngles = tempPos;

        tempPos = UiManager.Paper.transform.localScale;
        tempPos.x = 0.9f;
        tempPos.y = 0.9f;
        UiManager.Paper.transform.localScale = tempPos;

        // The paper is hidden and the small paper shown again, which readies the next
        // drag-and-check cycle.
        UiManager.Paper.gameObject.SetActive(false);

        IsSmallPaperDrag = false;
        UiManager.SmallPaper.gameObject.SetActive(true);
    }

    private void SetNumber()
    {
        grandTotalPrice = 0;
        for (int a = 0; a < UiManager.TxtQuantity.Length; a++)
        {
            // The integer Random.Range excludes its upper bound, so quantities run from 1 to 9.
            qty[a] = Random.Range(1, 10);

            UiManager.TxtQuantity[a].text = qty[a].ToString();

            int chance = Random.Range(0, 100);

            // Values 0–69 out of 0–99 give a 70% chance of the correct total.
            if (chance < 70)
            {
                totalPrice[a] = qty[a] * price[a];
            }
            else
            {
                // Otherwise the total is drawn from [exact − exact/4, exact + exact/4) using
                // integer division. For example, 3 × 50 = 150 and 150/4 = 37 give 113–186, which
                // can still hit 150 exactly.
                totalPrice[a] = Random.Range(qty[a] * price[a] - qty[a] * price[a]/4, qty[a] * price[a] + qty[a] * price[a]/4);
            }

            UiManager.TxtTotalPrice[a].text = totalPrice[a] + " Đc";

            grandTotalPrice += totalPrice[a];
        }

        UiManager.TxtGrandTotalPrice.text = grandTotalPrice + " Đc";
    }
}
