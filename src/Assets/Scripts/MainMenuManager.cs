/*
 * Loads the save through the DatabaseManager on the same object in Awake, notes whether a saved
 * area exists to continue from, and copies the saved music and sound volumes into the held values
 * and the two sliders. Update then pushes the held volumes to every audio source each frame, and
 * the share methods open prefilled post pages.
 */
using UnityEngine;
using System.Collections;

public class MainMenuManager : MonoBehaviour
{
    private DatabaseManager database;

    public CreateAvatarAudioManager AudioManager;
    public MainmenuUiManager UIManager;

    private string status;
    private bool isContinue;
    private string currPlayerLocation;
    private float volumeMusic;
    private float volumeSound;

    private const string ShareText = "I am living my Dream Life: a school life that points me to my dream job!";

    public DatabaseManager Database
    {
        get { return database; }
    }

    public string Status
    {
        get { return status; }
        set { status = value; }
    }

    public bool IsContinue
    {
        get { return isContinue; }
    }

    public string CurrPlayerLocation
    {
        get { return currPlayerLocation; }
    }

    public float VolumeMusic
    {
        get { return volumeMusic; }
        set { volumeMusic = value; }
    }

    public float VolumeSound
    {
        get { return volumeSound; }
        set { volumeSound = value; }
    }

    private void Awake()
    {
        // load the save before anything can save over it
        database = GetComponent<DatabaseManager>();
        database.OnLoad();

        currPlayerLocation = database.CurrArea;
        // Any stored area other than the empty string counts as a game to continue.
        isContinue = currPlayerLocation != string.Empty;

        volumeMusic = database.VolumeMusic;
        volumeSound = database.VolumeSound;
        UIManager.SliderMusic.value = volumeMusic;
        UIManager.SliderSound.value = volumeSound;
    }

    private void Update()
    {
        // the sliders' values go to the music and the sound fx
        AudioManager.MusicSrc.volume = volumeMusic;

        // Volumes change only through the setters, and a change reaches the sources on the next
        // Update.
        for (int i = 0; i < AudioManager.SoundSrc.Length; i++)
        {
            AudioManager.SoundSrc[i].volume = volumeSound;
        }
    }

    public void ShareToFacebook()
    {
        // EscapeDataString percent-encodes the text's spaces and colon so that it fits in the
        // query string.
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?quote=" + System.Uri.EscapeDataString(ShareText));
    }

    public void ShareToTwitter()
    {
        Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(ShareText));
    }
}
