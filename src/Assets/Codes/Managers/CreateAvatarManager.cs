/*
 * Runs the avatar screen. Start takes the music and sound volumes from the main menu's root if
 * that root is still loaded, destroys it, applies the volumes to the audio sources, hides the
 * loading UI and selects the boy. The buttons switch character or step one material index round
 * its array, and each change redresses the current character's eight body-part renderers.
 * ClickNextBtn, which acts only once, keeps the typed name, shows the loading UI and loads the
 * Dormitory additively while two coroutines update the progress slider and the loading title.
 * Read-only properties expose the choices and volumes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class CreateAvatarManager : MonoBehaviour {

	// audio manager of the create avatar scene
	public CreateAvatarAudioManager AudioManager;

	// the two characters to choose from
	public GameObject BoyChar;
	public GameObject GirlChar;

	// all materials of the avatar parts
	public Material[] HeadMat;
	public Material[] BoyBodyMat;
	public Material[] GirlBodyMat;
	public Material[] ShoulderMat;
	public Material[] ArmMat;
	public Material[] LegMat;

	// the player's name
	public InputField InputName;

	// loading ui
	public GameObject LoadingObj;
	public Slider SlideUI;
	public Text TxtProgressTitle;

	/// <summary>
	/// This is null until Start calls ClickBoyBtn, and ChangeBody and DressCharacter read it. The
	/// indices start at 0, so every material array needs at least one entry.
	/// </summary>
	private GameObject currPlayer;					// current character selected by player
	private int currHeadMat;						// current head material index
	private int currBoyBodyMat;						// current boy body material index
	private int currGirlBodyMat;					// current girl body material index
	private int currShoulderMat;					// current shoulder material index
	private int currArmMat;							// current arm material index
	private int currLegMat;							// current leg material index

	/// <summary>
	/// Both volumes stay 1.0 when Start finds no MainMenuObj.
	/// </summary>
	private float volumeMusic = 1.0f;				// music slider value
	private float volumeSound = 1.0f;				// sfx slider value
	private string playerName = "Player";			// player's name

	/// <summary>
	/// Set false on the first ClickNextBtn and never set back, so the scene load starts only once.
	/// </summary>
	private bool isBtnEnable = true;

	private void Start ()
	{
		// take the setting value from the main menu and close it
		if(GameObject.FindGameObjectWithTag("MainMenuObj"))
		{
			MainMenuManager menu = GameObject.FindGameObjectWithTag("MainMenuObj").GetComponent<MainMenuManager>();
			volumeMusic = menu.VolumeMusic;
			volumeSound = menu.VolumeSound;

			// The menu root is destroyed only after both volumes have been read from it.
			Destroy(GameObject.FindGameObjectWithTag("MainMenuObj"));
		}

		AudioManager.MusicSrc.volume = volumeMusic;
		for(int i = 0 ; i < AudioManager.SoundSrc.Length ; i++)
		{
			AudioManager.SoundSrc[i].volume = volumeSound;
		}

		LoadingObj.SetActive(false);
		// Selecting the boy here also plays the button sound and dresses him in the index-0
		// materials.
		ClickBoyBtn();
	}

	// choose character ================================================

	public void ClickBoyBtn()
	{
		ChangeCharacter(BoyChar, GirlChar);
	}

	public void ClickGirlBtn()
	{
		ChangeCharacter(GirlChar, BoyChar);
	}

	private void ChangeCharacter(GameObject chosen, GameObject other)
	{
		AudioManager.PlaySound(AudioManager.ButtonClip);

		other.SetActive(false);
		chosen.SetActive(true);
		currPlayer = chosen;

		DressCharacter();
	}

	// change materials ================================================

	public void ClickNextHeadBtn()		{ currHeadMat = NextIndex(currHeadMat, HeadMat, 1); DressCharacter(); }
	public void ClickPrevHeadBtn()		{ currHeadMat = NextIndex(currHeadMat, HeadMat, -1); DressCharacter(); }
	public void ClickNextShoulderBtn()	{ currShoulderMat = NextIndex(currShoulderMat, ShoulderMat, 1); DressCharacter(); }
	public void ClickPrevShoulderBtn()	{ currShoulderMat = NextIndex(currShoulderMat, ShoulderMat, -1); DressCharacter(); }
	public void ClickNextArmBtn()		{ currArmMat = NextIndex(currArmMat, ArmMat, 1); DressCharacter(); }
	public void ClickPrevArmBtn()		{ currArmMat = NextIndex(currArmMat, ArmMat, -1); DressCharacter(); }
	public void ClickNextLegBtn()		{ currLegMat = NextIndex(currLegMat, LegMat, 1); DressCharacter(); }
	public void ClickPrevLegBtn()		{ currLegMat = NextIndex(currLegMat, LegMat, -1); DressCharacter(); }

	public void ClickNextBodyBtn()
	{
		ChangeBody(1);
	}

	public void ClickPrevBodyBtn()
	{
		ChangeBody(-1);
	}

	private void ChangeBody(int step)
	{
		// The body material is kept per character; a tag other than BoyChar or GirlChar steps
		// nothing and plays no sound, but the character is still redressed.
		if(currPlayer.tag == "BoyChar")
		{
			currBoyBodyMat = NextIndex(currBoyBodyMat, BoyBodyMat, step);
		} else if(currPlayer.tag == "GirlChar")
		{
			currGirlBodyMat = NextIndex(currGirlBodyMat, GirlBodyMat, step);
		}

		DressCharacter();
	}

	// step through the materials of one part, round the list
	private int NextIndex(int index, Material[] materials, int step)
	{
		AudioManager.PlaySound(AudioManager.ButtonClip);

		// Adding the length keeps the left side non-negative, since C#'s % keeps the sign: with
		// three materials, index 0 and step -1 give (0-1+3)%3 = 2, and index 2 and step 1 give
		// (2+1+3)%3 = 0. An empty array throws DivideByZeroException.
		return (index + step + materials.Length) % materials.Length;
	}

	// put the chosen materials on the current character
	private void DressCharacter()
	{
		currPlayer.transform.FindChild("Head").GetComponent<SkinnedMeshRenderer>().material = HeadMat[currHeadMat];
		// The head, shoulder, arm and leg indices are shared by both characters; only the body
		// uses the index for the current tag, so switching back restores that character's earlier
		// body.
		currPlayer.transform.FindChild("Body").GetComponent<SkinnedMeshRenderer>().material = currPlayer.tag == "BoyChar" ? BoyBodyMat[currBoyBodyMat] : GirlBodyMat[currGirlBodyMat];
		currPlayer.transform.FindChild("ShoulderLeft").GetComponent<SkinnedMeshRenderer>().material = ShoulderMat[currShoulderMat];
		currPlayer.transform.FindChild("ShoulderRight").GetComponent<SkinnedMeshRenderer>().material = ShoulderMat[currShoulderMat];
		currPlayer.transform.FindChild("ArmLeft").GetComponent<SkinnedMeshRenderer>().material = ArmMat[currArmMat];
		currPlayer.transform.FindChild("ArmRight").GetComponent<SkinnedMeshRenderer>().material = ArmMat[currArmMat];
		currPlayer.transform.FindChild("LegLeft").GetComponent<SkinnedMeshRenderer>().material = LegMat[currLegMat];
		currPlayer.transform.FindChild("LegRight").GetComponent<SkinnedMeshRenderer>().material = LegMat[currLegMat];
	}

	// go on to the dormitory ================================================

	public void ClickNextBtn()
	{
		if(isBtnEnable)
		{
			AudioManager.PlaySound(AudioManager.ButtonClip);

			isBtnEnable = false;
			if(InputName.text != "")
			{
				playerName = InputName.text;
			}

			LoadingObj.SetActive(true);
			// The Dormitory, as built here, has its own EventSystem and a camera AudioListener;
			// this scene's are removed or switched off before the Dormitory is loaded alongside
			// it.
			Destroy(GameObject.Find("EventSystem"));
			Camera.main.GetComponent<AudioListener>().enabled = false;

			StartCoroutine(LoadNextScene("Dormitory"));
			StartCoroutine(LoadingScene());
		}
	}

	private IEnumerator LoadNextScene(string scene)
	{
		// Because the load is additive, this scene stays loaded alongside the Dormitory; nothing
		// here unloads it.
		AsyncOperation ao = SceneManager.LoadSceneAsync(scene, LoadSceneMode.Additive);

		while(!ao.isDone)
		{
			SlideUI.value = ao.progress;
			yield return null;
		}
	}

	private IEnumerator LoadingScene()
	{
		string[] titles = { "Loading", ">Loading<", ">>Loading<<", ">>>Loading<<<" };

		// The loop has no end condition: the title keeps cycling, one step per frame, until the
		// coroutine is stopped, as happens when this object is destroyed.
		for(int a = 0 ; ; a = (a + 1) % titles.Length)
		{
			TxtProgressTitle.text = titles[a];
			yield return null;
		}
	}

	// all parameter for global access =================================

	public GameObject CurrPlayer
	{
		get { return currPlayer; }
	}

	public int CurrHeadMat
	{
		get { return currHeadMat; }
	}

	public int CurrBoyBodyMat
	{
		get { return currBoyBodyMat; }
	}

	public int CurrGirlBodyMat
	{
		get { return currGirlBodyMat; }
	}

	public int CurrShoulderMat
	{
		get { return currShoulderMat; }
	}

	public int CurrArmMat
	{
		get { return currArmMat; }
	}

	public int CurrLegMat
	{
		get { return currLegMat; }
	}

	/// <summary>
	/// These pass on the menu's volumes, or 1.0 when no menu object was found.
	/// </summary>
	public float VolumeMusic
	{
		get { return volumeMusic; }
	}

	public float VolumeSound
	{
		get { return volumeSound; }
	}

	public string PlayerName
	{
		get { return playerName; }
	}
}
