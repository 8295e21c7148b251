/*
 * Runs a timed book-selling minigame driven by a status string that FixedUpdate checks. Once
 * Status becomes "InGameMode", a one-second countdown starts and a random customer is spawned
 * whenever none is active. Each customer walks in, gets a price and raise rolled by type, and has
 * their line typed out letter by letter while buttons are disabled. The game ends when the
 * customer cap is reached, stuff runs out, or the timer hits zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EntrepreneurMinigameManager : MonoBehaviour
{
    public EntrepreneurUIManager UiManager;
    public EntrepreneurAudioManager AudioManager;

    /// <summary>
    /// Compared in FixedUpdate, CountDown and CustomerTalking; values set here are
    /// "HowToPlayQuestionMode", "InGameMode" and "GameOverMode", and CountDown also accepts
    /// "PauseMode".
    /// </summary>
    private string status;
    private string kindCustomer = string.Empty;
    private int timer = 50;

    private int earn;
    private int maxCustomer = 10;
    private int customer;
    private int stuff = 5;

    private float textSpeed = 0.04f;

    private int price;
    private int raise;
    private int reward;

    /// <summary>
    /// True while a customer is on screen; it blocks both spawning another customer and ending the
    /// game until cleared through IsCustomer.
    /// </summary>
    private bool isCustomer;
    /// <summary>
    /// Ensures CountDown is started only on the first in-game FixedUpdate; nothing here resets it.
    /// </summary>
    private bool isInGame;

    public string Status { get => status; set => status = value; }
    public int Timer { get => timer; set => timer = value; }
    public int Earn { get => earn; set => earn = value; }
    public int Customer { get => customer; set => customer = value; }
    public int MaxCustomer { get => maxCustomer; set => maxCustomer = value; }
    public int Stuff { get => stuff; set => stuff = value; }
    public int Price { get => price; set => price = value; }
    public int Raise { get => raise; set => raise = value; }
    public int Reward { get => reward; set => reward = value; }
    public string KindCustomer { get => kindCustomer; set => kindCustomer = value; }
    public bool IsCustomer { get => isCustomer; set => isCustomer = value; }


    private void Start()
    {
        Status = "HowToPlayQuestionMode";
        // Volumes come from a TemplateGameManager on the same GameObject, so one must be attached.
        UiManager.SliderMusic.value = GetComponent<TemplateGameManager>().VolumeMusic;
        UiManager.SliderSound.value = GetComponent<TemplateGameManager>().VolumeSound;
        AudioManager.MusicSrc.volume = GetComponent<TemplateGameManager>().VolumeMusic;
        for (int i = 0; i < AudioManager.SoundSrc.Length; i++)
        {
            AudioManager.SoundSrc[i].volume = GetComponent<TemplateGameManager>().VolumeSound;
        }

    }

    private void FixedUpdate()
    {
        if (status == "InGameMode")
        {

            if (!isInGame)
            {
                isInGame = true;
                StartCoroutine(CountDown());
            }

            // Reaching the cap or running out of stock ends the game only after the current
            // customer is gone.
            if (customer >= maxCustomer || stuff <= 0)
            {
                if (!isCustomer)
                {

                    status = "GameOverMode";
                    StartCoroutine(UiManager.ShowGameOver());
                }
            }
            else
            {
                if (!isCustomer)
                {

                    ShowCustomer();
                    // Set immediately rather than on arrival, so later FixedUpdates do not start a
                    // second WaitForShowCustomer during its one-second wait.
                    isCustomer = true;
                }

            }
        }
    }

    public void CustomerTalk(string words)
    {
        UiManager.IsBtnEnable = false;
        StartCoroutine(CustomerTalking(words));
    }
    IEnumerator CustomerTalking(string words)
    {
        UiManager.CustomerQuestion.text = string.Empty;
        int index = 0;
        // Adds one character per textSpeed tick until the text matches; an empty line skips the
        // loop and re-enables buttons at once.
        while (UiManager.CustomerQuestion.text != words)
        {
            UiManager.CustomerQuestion.text += words[index];
            index++;
            yield return new WaitForSeconds(textSpeed);
        }
        UiManager.IsBtnEnable = true;
        if (status == "InGameMode")
        {
            UiManager.FadeOptionsBtn.SetTrigger("FadeOut");
        }
    }

    private void ShowCustomer()
    {
        StartCoroutine(WaitForShowCustomer());
    }
    IEnumerator WaitForShowCustomer()
    {
        // The integer Range excludes its max, giving 0, 1 or 2; this also indexes CustomerSprites,
        // which needs at least three entries.
        int randNum = UnityEngine.Random.Range(0, 3);
        UiManager.Customer.SetActive(true);
        UiManager.Customer.GetComponent<SpriteRenderer>().sprite = UiManager.CustomerSprites[randNum];
        UiManager.Customer.GetComponent<Animator>().SetTrigger("Come");
        // Lets the "Come" animation play before the customer speaks.
        yield return new WaitForSeconds(1f);
        switch (randNum)
        {
            case 0:
                // Normal customer: price is 35–40 and raise is 50–60, because the max is
                // exclusive.
                price = UnityEngine.Random.Range(35, 41);
                raise = UnityEngine.Random.Range(50, 61);
                CustomerTalk("Hei, I want to buy this books for " + price + " Dc");
                KindCustomer = "Normal";
                break;
            case 1:
                price = UnityEngine.Random.Range(35, 41);
                raise = UnityEngine.Random.Range(45, 51);
                CustomerTalk("I really want this book. Can I have it for " + price + " Dc");
                KindCustomer = "Negotiable";
                break;
            case 2:
                // Critis offers the lowest price, 10–25, but has the highest raise, 60–80.
                price = UnityEngine.Random.Range(10, 26);
                raise = UnityEngine.Random.Range(60, 81);
                CustomerTalk("Could you please give this book for " + price +  " Dc");
                KindCustomer = "Critis";
                break;
        }
        UiManager.CustomerCome();
    }

    IEnumerator CountDown()
    {
        // While paused, the loop only yields once per frame without ticking, so the timer holds.
        while ((status == "InGameMode" || status == "PauseMode") && timer > 0)
        {
            if (status == "InGameMode")
            {
                yield return new WaitForSeconds(1f);
                timer -= 1;
            }
            yield return null;
        }
        // Only a timeout ends the game here; if FixedUpdate already switched to GameOverMode,
        // ShowGameOver is not started twice.
        if (Status == "InGameMode")
        {
            Status = "GameOverMode";
            StartCoroutine(UiManager.ShowGameOver());
        }
        
    }
}
