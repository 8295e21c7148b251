using UnityEngine;
using System.Collections;

/// <summary>
/// One GameManager sits in each scene. On Awake it takes over the player state from whichever
/// tagged object came from the previous scene, then destroys that object so it is not picked up
/// again by a later Awake.
/// </summary>
public class GameManager : MonoBehaviour {
	
	// database
	private DatabaseManager database;
	// material manager
	private CharacterMaterialManager materialManager;
	// game manager variables
	private string currPlayer 			= "BoyChar";			// current character selected by player
	/// <summary>
	/// Set only by LoadData and read-only through LoadXPos. It stays 0 when the scene was not
	/// entered from the main menu.
	/// </summary>
	private float loadXPos;								// current stored character position
	
	private int headIndex;								// current head index
	private int bodyIndex;								// current body index
	
	private int shoulderLeftIndex;						// current shoulder left index
	private int shoulderRightIndex;						// current shoulder right index
	
	private int armLeftIndex;							// current arm left index
	private int armRightIndex;							// current arm right index
	
	private int legLeftIndex;							// current leg left index
	private int legRightIndex;							// current leg right index
	
	private Material head;								// the head material
	private Material body;								// the body material
	
	private Material shoulderLeft;						// the shoulder left material
	private Material shoulderRight;						// the shoulder right material
	
	private Material armLeft;							// the arm left material
	private Material armRight;							// the arm right material
	
	private Material legLeft;							// the leg left material
	private Material legRight;							// the leg right material
	
	/// <summary>
	/// These defaults apply only when nothing is loaded or copied, which gives a fresh game that
	/// starts at 6:00 on day 1, date 1, month 1.
	/// </summary>
	private int hour 					= 6;			// hour of the game
	private int day 					= 1;			// day of the game
	private int date 					= 1; 			// date of the game
	private int month 					= 1;			// month of the game
	private int year 					= 2015; 		// year of the game
	private int minutes; 										// minutes of the game
	
	private int workTimes; 										// how much player work each day
	private int useSkillItemTimes; 								// how much player use the item skill
	
	private int realisticValue; 								// r value of riasec
	private int investigativeValue; 							// i value of riasec
	private int artisticValue; 									// a value of riasec 
	private int socialValue; 									// s value of riasec
	private int enterprisingValue; 								// e value of riasec
	private int conventionalValue; 								// c value of riasec
	
	private int money; 											// player's money
	private bool isOverSleep = false;							// check if player is over sleep or not
	
	/// <summary>
	/// Null until another script assigns it. TimeCount does nothing but wait a frame until it
	/// equals "InGameMode".
	/// </summary>
	private string status;
	private string lastScene = string.Empty;					// last scene visited by player
	
	/// <summary>
	/// A value of 0 is one of the conditions for the student school warning in CheckTime.
	/// </summary>
	private int storyScene;										// current story scene
	
	// item skills
	private string[] unlockItemSkill = new string[8];			// unlock item skill in game
	
	// archievement
	private int[] unlockJobArchievement = new int[6];			// unlock job archievement
	private int[] unlockItemSkillArchievement = new int[8];		// unlock item skill archievement
	
	// setting bool and value
	private bool isTick = true;									// mute or unmute the clock in game
	private float volumeSound = 1.0f;							// sfx slider value
	private float volumeMusic = 1.0f; 							// music slider value
	
	// condition of player
	private string gameCondition = "Student";					// game condition status between student, employee, or freelancer
	
	// player's name
	private string playerName;	
	
	// next story minigame variables
	private int reward;											// reward from story minigame
	private string higherRIASEC;								// higher riasec type in story minigame
	
	// recommended job
	private string jobRecommended;
	
	// curr job
	private string currJob 				= "Unemployment";		 // curr job of player character

	// side story
	private int[] doneSideStory			= new int[4];				// check if side story is done
	
	// block audio manager
	public BlockAudioManager AudioManager;
	// sun
	private SunScript sun;

	//===============================================
	
	private void Awake ()
	{
		// start found the database manager
		database 			= GetComponent<DatabaseManager>();
		// start found the character material manager
		materialManager 	= GetComponent<CharacterMaterialManager>();
		
		// start import unlock item skill
		for(int i = 0 ; i < unlockItemSkill.Length ; i++)
		{
			// Every slot starts as "lock". LoadData, GetFromManager and GetFromTemplate replace
			// the whole array reference, not its elements.
			unlockItemSkill[i] = "lock";
		}
		
		// start making game in game playing mode
		if(GameObject.FindGameObjectWithTag("MainMenuObj"))
		{
			// from main menu start button is clicked
			LoadData();
			// Must run after LoadData, because it indexes the material arrays with the loaded
			// indices and picks the body array by the loaded currPlayer.
			SetCharacterOnLoadData();
			
			Destroy(GameObject.FindGameObjectWithTag("MainMenuObj"));
			
			// set last scene visited
			LastScene = "MainMenu";
		}
		
		if(GameObject.FindGameObjectWithTag("CreateAvatarManager"))
		{
			// from create avatar next button is clicked
			CreateAvatarManager cam = GameObject.FindGameObjectWithTag("CreateAvatarManager").GetComponent<CreateAvatarManager>();
			GetAllCharacterBody(cam);
			
			Destroy(GameObject.FindGameObjectWithTag("CreateAvatarManager"));
			
			// set last scene visited
			LastScene = "CreateAvatar";
		}
		
		// The object with this tag may be this same manager, for example in the scene that owns
		// the tag. Without the inequality it would copy from itself and then destroy itself. These
		// checks are separate ifs, not else-ifs, so if several tagged objects exist, each is
		// copied in turn and the last one found decides lastScene.
		if(GameObject.FindGameObjectWithTag("BlockAObj") && GameObject.FindGameObjectWithTag("BlockAObj").GetComponent<GameManager>() != GetComponent<GameManager>())
		{
			// from block A
			GameManager gm = GameObject.FindGameObjectWithTag("BlockAObj").GetComponent<GameManager>();
			// Arrays are taken by reference, so this manager keeps using the arrays of the manager
			// being destroyed. Reward, Status, IsTick, HigherRIASEC and JobRecommended are not
			// carried over.
			GetFromManager(gm);
			
			Destroy(GameObject.FindGameObjectWithTag("BlockAObj"));
			
			// set last scene visited
			LastScene = "BlockA";
		}
		
		if(GameObject.FindGameObjectWithTag("BlockBObj") && GameObject.FindGameObjectWithTag("BlockBObj").GetComponent<GameManager>() != GetComponent<GameManager>())
		{
			// from block B
			GameManager gm = GameObject.FindGameObjectWithTag("BlockBObj").GetComponent<GameManager>();
			GetFromManager(gm);
			
			Destroy(GameObject.FindGameObjectWithTag("BlockBObj"));
			
			// set last scene visited
			lastScene = "BlockB";
		}
		
		if(GameObject.FindGameObjectWithTag("BlockCObj") && GameObject.FindGameObjectWithTag("BlockCObj").GetComponent<GameManager>() != GetComponent<GameManager>())
		{
			// from block C
			GameManager gm = GameObject.FindGameObjectWithTag("BlockCObj").GetComponent<GameManager>();
			GetFromManager(gm);
			
			Destroy(GameObject.FindGameObjectWithTag("BlockCObj"));
			
			// set last scene visited
			lastScene = "BlockC";
		}
		
		if(GameObject.FindGameObjectWithTag("BlockDObj") && GameObject.FindGameObjectWithTag("BlockDObj").GetComponent<GameManager>() != GetComponent<GameManager>())
		{
			// from block D
			GameManager gm = GameObject.FindGameObjectWithTag("BlockDObj").GetComponent<GameManager>();
			GetFromManager(gm);
			
			Destroy(GameObject.FindGameObjectWithTag("BlockDObj"));
			
			// set last scene visited
			lastScene = "BlockD";
		}
		
		if(GameObject.FindGameObjectWithTag("SchoolHallObj") && GameObject.FindGameObjectWithTag("SchoolHallObj").GetComponent<GameManager>() != GetComponent<GameManager>())
		{
			// from school hall
			GameManager gm = GameObject.FindGameObjectWithTag("SchoolHallObj").GetComponent<GameManager>();
			GetFromManager(gm);
			
			Destroy(GameObject.FindGameObjectWithTag("SchoolHallObj"));
			
			// set last scene visited
			lastScene = "SchoolHall";
		}
		
		if(GameObject.FindGameObjectWithTag("ApartementObj") && GameObject.FindGameObjectWithTag("ApartementObj").GetComponent<GameManager>() != GetComponent<GameManager>())
		{
			// from apartement
			GameManager gm = GameObject.FindGameObjectWithTag("ApartementObj").GetComponent<GameManager>();
			GetFromManager(gm);
			
			Destroy(GameObject.FindGameObjectWithTag("ApartementObj"));
			
			// set last scene visited
			lastScene = "Apartement";
		}
		
		if(GameObject.FindGameObjectWithTag("ClassroomObj") && GameObject.FindGameObjectWithTag("ClassroomObj").GetComponent<GameManager>() != GetComponent<GameManager>())
		{
			// from classroom
			GameManager gm = GameObject.FindGameObjectWithTag("ClassroomObj").GetComponent<GameManager>();
			GetFromManager(gm);
			
			Destroy(GameObject.FindGameObjectWithTag("ClassroomObj"));
			
			// set last scene visited
			lastScene = "Classroom";
		}
		
		if(GameObject.FindGameObjectWithTag("DormitoryObj") && GameObject.FindGameObjectWithTag("DormitoryObj").GetComponent<GameManager>() != GetComponent<GameManager>())
		{
			// from dormitory
			GameManager gm = GameObject.FindGameObjectWithTag("DormitoryObj").GetComponent<GameManager>();
			GetFromManager(gm);
			
			Destroy(GameObject.FindGameObjectWithTag("DormitoryObj"));
			
			// set last scene visited
			lastScene = "Dormitory";
		}
		
		// start game if the character get into the job area ================================================
		
		// when come back from teacher minigame 
		if(GameObject.FindGameObjectWithTag("TeacherMinigameManager"))
		{
			// from all teacher minigame scripts
			TemplateGameManager teacherPlayer = GameObject.FindGameObjectWithTag("TeacherMinigameManager").GetComponent<TemplateGameManager>();
			// Only the first minigame manager found in this else-if chain is used. Reward is read
			// from the same object before it is destroyed.
			GetFromTemplate(teacherPlayer);
			
			// get reward value
			Reward = GameObject.FindGameObjectWithTag("TeacherMinigameManager").GetComponent<TeacherMinigameScript>().Reward;
			
			Destroy(GameObject.FindGameObjectWithTag("TeacherMinigameManager"));
			
			// set last scene visited
			lastScene = "School";
		}
		else if(GameObject.FindGameObjectWithTag("FireFighterMinigameManager"))
		{
			// from all firefighter minigame scripts
			TemplateGameManager fireFighterPlayer = GameObject.FindGameObjectWithTag("FireFighterMinigameManager").GetComponent<TemplateGameManager>();
			GetFromTemplate(fireFighterPlayer);
			
			// get reward value
			Reward = GameObject.FindGameObjectWithTag("FireFighterMinigameManager").GetComponent<FireFighterMinigameScript>().Reward;
			
			Destroy(GameObject.FindGameObjectWithTag("FireFighterMinigameManager"));
			
			// set last scene visited
			lastScene = "FireStation";
		}
		else if(GameObject.FindGameObjectWithTag("AccountantMinigameManager"))
		{
			// from all accountant minigame scripts
			TemplateGameManager accountantPlayer = GameObject.FindGameObjectWithTag("AccountantMinigameManager").GetComponent<TemplateGameManager>();
			GetFromTemplate(accountantPlayer);
			
			// get reward value
			Reward = GameObject.FindGameObjectWithTag("AccountantMinigameManager").GetComponent<AccountMinigameManager>().Reward;
			
			Destroy(GameObject.FindGameObjectWithTag("AccountantMinigameManager"));
			
			// set last scene visited
			lastScene = "AccountantOffice";
		}
		else if(GameObject.FindGameObjectWithTag("PianistMinigameManager"))
		{
			// from all pianist minigame scripts
			TemplateGameManager pianistPlayer = GameObject.FindGameObjectWithTag("PianistMinigameManager").GetComponent<TemplateGameManager>();
			GetFromTemplate(pianistPlayer);
			
			// get reward value
			Reward = GameObject.FindGameObjectWithTag("PianistMinigameManager").GetComponent<PianistMinigameManager>().Reward;
			
			Destroy(GameObject.FindGameObjectWithTag("PianistMinigameManager"));
			
			// set last scene visited
			lastScene = "MusicStudio";
		}
		else if(GameObject.FindGameObjectWithTag("EntrepreneurMinigameManager"))
		{
			// from all entrepreneur minigame scripts
			TemplateGameManager entrepreneurPlayer = GameObject.FindGameObjectWithTag("EntrepreneurMinigameManager").GetComponent<TemplateGameManager>();
			GetFromTemplate(entrepreneurPlayer);
			
			// get reward value
			Reward = GameObject.FindGameObjectWithTag("EntrepreneurMinigameManager").GetComponent<EntrepreneurMinigameManager>().Reward;
			
			Destroy(GameObject.FindGameObjectWithTag("EntrepreneurMinigameManager"));
			
			// set last scene visited
			lastScene = "BookStore";
		}
		else if(GameObject.FindGameObjectWithTag("ProgrammerMinigameManager"))
		{
			// from all programmer minigame scripts
			TemplateGameManager programmerPlayer = GameObject.FindGameObjectWithTag("ProgrammerMinigameManager").GetComponent<TemplateGameManager>();
			GetFromTemplate(programmerPlayer);
			
			// get reward value
			Reward = GameObject.FindGameObjectWithTag("ProgrammerMinigameManager").GetComponent<ProgrammerMinigameManager>().Reward;
			
			Destroy(GameObject.FindGameObjectWithTag("ProgrammerMinigameManager"));
			
			// set last scene visited
			lastScene = "ApplicationStudio";
		}
		
		// end game if the character get into the job area ================================================
		
		// handle if there was scene change while using the old audio source
		if(gameObject.tag == "ApartementObj")
		{
			// Entering the apartment always drops the carried block audio, whichever scene came
			// before.
			Destroy(GameObject.FindGameObjectWithTag("AudioBlock"));
		}
		
		// start play audio source when get in these scene
		if((lastScene == "SchoolHall" && gameObject.tag != "BlockAObj") 
		|| lastScene == "Classroom" || lastScene == "Dormitory")
		{
			// For the school interiors, this scene's own audio object is discarded and the carried
			// "AudioSchool" one is kept so music continues. Its Manager is rebound to this
			// instance. This assumes an "AudioSchool" object exists, otherwise GetComponent is
			// called on null.
			Destroy(AudioManager.gameObject);
			
			AudioManager = GameObject.FindGameObjectWithTag("AudioSchool").GetComponent<BlockAudioManager>();
			AudioManager.Manager = this;
		}
		else if(gameObject.tag != "ApartementObj" && ((lastScene == "BlockA" && (gameObject.tag != "SchoolHallObj" && gameObject.tag != "DormitoryObj")) 
		|| lastScene == "BlockB" || lastScene == "BlockC" || lastScene == "BlockD"))
		{
			// When moving between blocks, the carried "AudioBlock" source is kept in the same way.
			// The exceptions are the apartment and going from block A into the school hall or
			// dormitory, which use their own audio.
			Destroy(AudioManager.gameObject);
			
			AudioManager = GameObject.FindGameObjectWithTag("AudioBlock").GetComponent<BlockAudioManager>();
			AudioManager.Manager = this;
		}
		else if(lastScene == "Apartement")
		{
			// Leaving the apartment drops its carried audio and keeps this scene's own.
			Destroy(GameObject.FindGameObjectWithTag("AudioApartement"));
		}
		else if(lastScene == "SchoolHall" && gameObject.tag == "BlockAObj")
		{
			// Going from the school hall back out to block A keeps the block audio and drops the
			// school one.
			Destroy(GameObject.FindGameObjectWithTag("AudioSchool"));
		}
		else if(lastScene == "BlockA")
		{
			if(gameObject.tag == "SchoolHallObj" || gameObject.tag == "DormitoryObj")
			{
				// Block A into the school hall or dormitory switches to the scene's own audio, so
				// the carried block source is removed.
				Destroy(GameObject.FindGameObjectWithTag("AudioBlock"));
			}
		}
		
		// start set the settng value
		GetSettingData();
		
		// found sun
		if(!sun)
		{
			// Assumes an object named "Sun" exists. GameObject.Find returns null otherwise and the
			// GetComponent call throws. Start and TimeCount repeat the same lookup.
			sun = GameObject.Find("Sun").GetComponent<SunScript>();
		}
		
		// start animation
		if(sun)
		{
			sun.SunAnim();
		}
	}

	/// <summary>
	/// Every loaded index must be within its material array. If currPlayer is neither "BoyChar" nor
	/// "GirlChar", Body keeps its previous value.
	/// </summary>
	private void SetCharacterOnLoadData()
	{
		// set all material on load data ================
		
		// head Mat
		Head 			= materialManager.HeadMat[headIndex];
		
		// body Mat
		if(currPlayer == "BoyChar")
		{
			Body 		= materialManager.BoyBodyMat[bodyIndex];
		} else if(currPlayer == "GirlChar")
		{
			Body 		= materialManager.GirlBodyMat[bodyIndex];
		}
		
		// shoulder left Mat
		ShoulderLeft 	= materialManager.ShoulderMat[shoulderLeftIndex];
		
		// shoulder right Mat
		ShoulderRight 	= materialManager.ShoulderMat[shoulderRightIndex];
		
		// arm left Mat
		ArmLeft 		= materialManager.ArmMat[armLeftIndex];

		// arm right Mat
		ArmRight 		= materialManager.ArmMat[armRightIndex];

		// leg left Mat
		LegLeft 		= materialManager.LegMat[legLeftIndex];

		// leg right Mat
		LegRight 		= materialManager.LegMat[legRightIndex];
	}
	
	/// <summary>
	/// Called only from Awake for the main menu path. The arrays are assigned by reference from the
	/// database.
	/// </summary>
	private void LoadData()
	{
		// start load the database manager
		database.OnLoad();
		
		// player
		currPlayer 						= database.CurrPlayer;
		playerName						= database.PlayerName;
		
		// current position
		loadXPos						= database.CurrXPos;
		
		// day counter
		workTimes						= database.WorkTimes;
		useSkillItemTimes 				= database.UseSkillItemTimes;
		
		// time value
		minutes							= database.Minutes;
		hour							= database.Hour;
		day								= database.Day;
		date							= database.Date;
		month							= database.Month;
		year							= database.Year;
		
		// money
		money							= database.Money;
		
		// riasec 
		realisticValue					= database.RealisticValue;
		investigativeValue				= database.InvestigativeValue;
		artisticValue					= database.ArtisticValue;
		socialValue						= database.SocialValue;
		enterprisingValue				= database.EnterprisingValue;
		conventionalValue				= database.ConventionalValue;
		
		// item skill
		unlockItemSkill					= database.UnlockItemSkill;
		// These arrays replace the ones made in field initialisers, so their length is whatever
		// the database holds.
		unlockJobArchievement			= database.UnlockJobArchievement;
		unlockItemSkillArchievement		= database.UnlockItemSkillArchievement;
		
		// avatar part
		
		// head Mat
		headIndex						= database.HeadIndex;
		
		// body Mat
		bodyIndex						= database.BodyIndex;
		
		// shoulder left Mat
		shoulderLeftIndex				= database.ShoulderLeftIndex;
		
		// shoulder right Mat
		shoulderRightIndex				= database.ShoulderRightIndex;
		
		// arm left Mat
		armLeftIndex					= database.ArmLeftIndex;

		// arm right Mat
		armRightIndex					= database.ArmRightIndex;

		// leg left Mat
		legLeftIndex					= database.LegLeftIndex;

		// leg right Mat
		legRightIndex					= database.LegRightIndex;
		
		// game condition
		gameCondition					= database.GameCondition;
		
		// story scene
		storyScene						= database.StoryScene;
		
		// side story
		doneSideStory					= database.DoneSideStory;
		currJob							= database.CurrJob;
		
		// setting value
		volumeMusic						= database.VolumeMusic;
		volumeSound						= database.VolumeSound;
	}

	public void SaveData()
	{
		// The argument order must match SaveAllData's parameter list exactly. The scene is stored
		// as this object's name, and the position as the player's local x. This needs a
		// BlockManager with a current player on the same object.
		database.SaveAllData(currPlayer, playerName, gameObject.name, GetComponent<BlockManager>().CurrPlayer.transform.localPosition.x, workTimes, useSkillItemTimes, minutes, hour, day, date, month, year,
		money, realisticValue, investigativeValue, artisticValue, socialValue, enterprisingValue, conventionalValue, unlockItemSkill, unlockJobArchievement, unlockItemSkillArchievement, 
		headIndex, bodyIndex, shoulderLeftIndex, shoulderRightIndex, armLeftIndex, armRightIndex, legLeftIndex, legRightIndex, gameCondition, storyScene, doneSideStory, currJob, volumeMusic, volumeSound);
	}

	// get back all setting value
	private void GetSettingData()
	{
		// set all value to all music
		AudioManager.MusicSrc.volume = VolumeMusic;
		
		// set all value to all sound fx
		for(int i = 0 ; i < AudioManager.SoundSrc.Length ; i++)
		{
			// Runs after the audio swap above, so the volumes reach whichever BlockAudioManager is
			// now current.
			AudioManager.SoundSrc[i].volume = VolumeSound;
		}
	}
	
	private void Start ()
	{
		// set aspect ratio
		Camera.main.aspect = 11.0f / 6.0f;

		// handle found sun
		if(!sun)
		{
			sun = GameObject.Find("Sun").GetComponent<SunScript>();
		}

		// start animation
		if(sun)
		{
			sun.SunAnim();
		}

		// start the game timer
		StartCoroutine(TimeCount());
	}
	
	/// <summary>
	/// Escape only acts while the UI buttons are enabled. Its effect depends on Status: in setting
	/// mode it closes the setting, in quit mode it confirms quitting.
	/// </summary>
	private void FixedUpdate ()
	{
		// keyboard input to quit from game or cancel the action
		if(Input.GetKeyDown(KeyCode.Escape) && GetComponent<BlockManager>().UiManager.IsBtnEnable)
		{			
			if(Status == "SettingMode")
			{
				// quit from setting
				GetComponent<BlockManager>().UiManager.ClickQuitBtn();
			} else if(Status == "QuitMode")
			{
				// quit from ui
				GetComponent<BlockManager>().UiManager.ClickYesBtnQuitUI();
			}
			
		}
	}
	
	/// <summary>
	/// Avatar creation has one index per limb type, so left and right shoulders, arms and legs
	/// always get the same material and index. The body index comes from the boy or girl array
	/// according to the character tag. A tag that is neither leaves Body and BodyIndex unchanged.
	/// </summary>
	private void GetAllCharacterBody(CreateAvatarManager am)
	{
		// get curr player
		CurrPlayer 				= am.CurrPlayer.tag;
		
		// head Mat
		Head 					= am.HeadMat[am.CurrHeadMat];
		
		// body
		if(am.CurrPlayer.tag == "BoyChar")
		{
			Body 				= am.BoyBodyMat[am.CurrBoyBodyMat];
		} else if(am.CurrPlayer.tag == "GirlChar")
		{
			Body 				= am.GirlBodyMat[am.CurrGirlBodyMat];
		}
		
		// shoulder left Mat
		ShoulderLeft 			= am.ShoulderMat[am.CurrShoulderMat];
		
		// shoulder right Mat
		ShoulderRight 			= am.ShoulderMat[am.CurrShoulderMat];
		
		// arm left Mat
		ArmLeft 				= am.ArmMat[am.CurrArmMat];

		// arm right Mat
		ArmRight 				= am.ArmMat[am.CurrArmMat];

		// leg left Mat
		LegLeft 				= am.LegMat[am.CurrLegMat];

		// leg right Mat
		LegRight 				= am.LegMat[am.CurrLegMat];
		
		// head index
		HeadIndex 				= am.CurrHeadMat;

		// body index
		if(am.CurrPlayer.tag == "BoyChar")
		{
			BodyIndex 			= am.CurrBoyBodyMat;
		} else if(am.CurrPlayer.tag == "GirlChar")
		{
			BodyIndex 			= am.CurrGirlBodyMat;
		}
		
		// shoulder left index
		ShoulderLeftIndex 		= am.CurrShoulderMat;
		
		// shoulder right index
		ShoulderRightIndex 		= am.CurrShoulderMat;
		
		// arm left index
		ArmLeftIndex 			= am.CurrArmMat;
		
		// arm right index
		ArmRightIndex 			= am.CurrArmMat;
		
		// leg left index
		LegLeftIndex 			= am.CurrLegMat;
		
		// leg right index
		LegRightIndex 			= am.CurrLegMat;
		
		// get setting value
		VolumeMusic				= am.VolumeMusic;
		// Settings chosen during avatar creation carry into play.
		VolumeSound				= am.VolumeSound;
		
		// player name
		PlayerName				= am.PlayerName;
	}
	
	// get all value from blocks
	private void GetFromManager(GameManager gm)
	{
		// get curr player
		CurrPlayer 					= gm.CurrPlayer;
		
		// head Mat
		Head 						= gm.Head;
		
		// body
		Body 						= gm.Body;
		
		// shoulder left Mat
		ShoulderLeft 				= gm.ShoulderLeft;
		
		// shoulder right Mat
		ShoulderRight 				= gm.ShoulderRight;
		
		// arm left Mat
		ArmLeft 					= gm.ArmLeft;

		// arm right Mat
		ArmRight 					= gm.ArmRight;

		// leg left Mat
		LegLeft 					= gm.LegLeft;

		// leg right Mat
		LegRight 					= gm.LegRight;
		
		// head index
		HeadIndex 					= gm.HeadIndex;
		
		// get from original scene manager
		BodyIndex 					= gm.BodyIndex;
		
		// get from original scene manager
		ShoulderLeftIndex 			= gm.ShoulderLeftIndex;
		
		// get from original scene manager
		ShoulderRightIndex 			= gm.ShoulderRightIndex;
		
		// get from original scene manager
		ArmLeftIndex 				= gm.ArmLeftIndex;
		
		// get from original scene manager
		ArmRightIndex 				= gm.ArmRightIndex;
		
		// get from original scene manager
		LegLeftIndex 				= gm.LegLeftIndex;
		
		// get from original scene manager
		LegRightIndex 				= gm.LegRightIndex;
		
		// get from original scene manager
		WorkTimes 					= gm.WorkTimes;
		
		// get from original scene manager
		UseSkillItemTimes 			= gm.UseSkillItemTimes;

		// get from original scene manager
		Minutes 					= gm.Minutes;
		
		// get from original scene manager
		Hour 						= gm.Hour;
		
		// get from original scene manager
		Day 						= gm.Day;
		
		// get from original scene manager
		Date 						= gm.Date;
		
		// get from original scene manager
		Month 						= gm.Month;
		
		// get from original scene manager
		Year 						= gm.Year;
		
		// get from original scene manager
		Money 						= gm.Money;
		
		// set all riasec score
		RealisticValue 				= gm.RealisticValue;
		InvestigativeValue 			= gm.InvestigativeValue;
		ArtisticValue 				= gm.ArtisticValue;
		SocialValue 				= gm.SocialValue;
		EnterprisingValue 			= gm.EnterprisingValue;
		ConventionalValue 			= gm.ConventionalValue;
		
		// get from original scene manager
		unlockItemSkill				= gm.unlockItemSkill;
		
		// get from original scene manager
		unlockJobArchievement		= gm.UnlockJobArchievement;
		
		// get from original scene manager
		unlockItemSkillArchievement	= gm.UnlockItemSkillArchievement;

		// get game condition
		GameCondition				= gm.GameCondition;

		// get story scene
		StoryScene					= gm.StoryScene;

		// get side story
		DoneSideStory				= gm.DoneSideStory;

		// get curr job
		CurrJob						= gm.CurrJob;

		// get setting value
		VolumeMusic					= gm.VolumeMusic;
		VolumeSound					= gm.VolumeSound;
		
		// get player name
		PlayerName					= gm.PlayerName;
		
		// check the player is over sleep
		IsOverSleep					= gm.IsOverSleep;
	}
	
	// get all value from minigames
	private void GetFromTemplate(TemplateGameManager tm)
	{
		// get curr player
		CurrPlayer 					= tm.CurrPlayer;
		
		// get head Mat
		Head 						= tm.Head;
		
		// get Body Mat
		Body 						= tm.Body;
		
		// get shoulder left Mat
		ShoulderLeft 				= tm.ShoulderLeft;
		
		// get shoulder right Mat
		ShoulderRight 				= tm.ShoulderRight;
		
		// get arm left Mat
		ArmLeft 					= tm.ArmLeft;

		// get arm right Mat
		ArmRight 					= tm.ArmRight;

		// get leg left Mat
		LegLeft 					= tm.LegLeft;

		// get leg right Mat
		LegRight 					= tm.LegRight;
		
		// get head index
		HeadIndex 					= tm.HeadIndex;
		
		// get from original scene manager
		BodyIndex 					= tm.BodyIndex;
		
		// get from original scene manager
		ShoulderLeftIndex 			= tm.ShoulderLeftIndex;
		
		// get from original scene manager
		ShoulderRightIndex 			= tm.ShoulderRightIndex;
		
		// get from original scene manager
		ArmLeftIndex 				= tm.ArmLeftIndex;
		
		// get from original scene manager
		ArmRightIndex 				= tm.ArmRightIndex;
		
		// get from original scene manager
		LegLeftIndex 				= tm.LegLeftIndex;
		
		// get from original scene manager
		LegRightIndex 				= tm.LegRightIndex;
		
		// get from original scene manager
		WorkTimes 					= tm.WorkTimes;
		
		// get from original scene manager
		UseSkillItemTimes 			= tm.UseSkillItemTimes;
		
		// get from original scene manager
		Minutes 					= tm.Minutes;
		
		// get from original scene manager
		Hour 						= tm.Hour;
		
		// get from original scene manager
		Day 						= tm.Day;
		
		// get from original scene manager
		Date 						= tm.Date;
		
		// get from original scene manager
		Month 						= tm.Month;
		
		// get from original scene manager
		Year 						= tm.Year;
		
		// get from original scene manager
		Money 						= tm.Money;
		
		// set all riasec score
		RealisticValue 				= tm.RealisticValue;
		InvestigativeValue 			= tm.InvestigativeValue;
		ArtisticValue 				= tm.ArtisticValue;
		SocialValue 				= tm.SocialValue;
		EnterprisingValue 			= tm.EnterprisingValue;
		ConventionalValue 			= tm.ConventionalValue;
		
		// get from original scene manager
		UnlockItemSkill				= tm.UnlockItemSkill;
		
		// get from original scene manager
		unlockJobArchievement		= tm.UnlockJobArchievement;
		
		// get from original scene manager
		unlockItemSkillArchievement	= tm.UnlockItemSkillArchievement;

		// get game condition
		GameCondition				= tm.GameCondition;

		// get story scene
		StoryScene					= tm.StoryScene;

		// get side story
		DoneSideStory				= tm.DoneSideStory;

		// get curr job
		CurrJob						= tm.CurrJob;

		// setting value
		VolumeMusic					= tm.VolumeMusic;
		VolumeSound					= tm.VolumeSound;

		// get player name
		PlayerName					= tm.PlayerName;
		
		// check the player is over sleep
		IsOverSleep					= tm.IsOverSleep;
	}

	// start game timer
	public IEnumerator TimeCount()
	{
		// Each pass in "InGameMode" is 4 real seconds for 10 game minutes. That makes one game
		// hour 24 s and one game day 576 s, and data is saved on every tick. At 23:50 the next
		// tick reaches hour 24, CheckTime sets Status to "OverSleepMode", and the loop then only
		// yields frames until Status is "InGameMode" again.
		while(true)
		{
			if(Status == "InGameMode")
			{
				// start timer 4 seconds
				yield return new WaitForSeconds (4.0f);
				
				// CheckTime must follow straight after, so minutes never stay at 60 or more.
				Minutes += 10;
				
				CheckTime();
				
				// found sun
				if(!sun)
				{
					sun = GameObject.Find("Sun").GetComponent<SunScript>();
				}
				
				// start animation
				if(sun)
				{
					sun.SunAnim();
				}

				// save all data runtime
				SaveData();
			}
			// Also runs after a tick. Outside "InGameMode" this yields one frame per check instead
			// of blocking.
			yield return null;
		}
	}
	
	// go to tomorrow function
	public void GoTomorrow()
	{
		// minus money
		if(GameCondition == "Employee")
		{
			// Employees pay 80 for each day passed. Money can go below zero here, and that is only
			// checked after the delay in ShowOutputAnim.
			Money -= 80;
		}
		
		// add day
		Day++;
		
		// add date
		Date++;

		// start count down function to show new day and gameover
		StartCoroutine(ShowOutputAnim());
		
		// reset player work times
		WorkTimes = 0;
	}
	
	// animation for output (current day, etc)
	private IEnumerator ShowOutputAnim()
	{
		// Waits 1.8 s before checking money. A negative balance sets game-over status, wipes the
		// save through the database and shows the game-over UI.
		yield return new WaitForSeconds (1.8f);

		// show gameover if the player has minus money in their wallet
		if(Money < 0)
		{
			Status = "GameOverMode";
			
			// delete all data
			Database.OnResetSave();
			
			// show gameover ui
			GetComponent<BlockManager>().UiManager.ShowGameOverAnim();
		}
	}
	
	// check and reset the time when a unit overflows
	public void CheckTime()
	{
		// if minutes has reached the max number, set the time of hour 
		if(Minutes >= 60)
		{
			Hour++;
			// Reset to 0 rather than reduced by 60. This is exact only because TimeCount adds 10
			// at a time, e.g. 50 + 10 = 60 gives hour + 1 and minutes 0.
			Minutes = 0;
		}
		
		// sleep function
		if(Hour >= 24)
		{
			// reset the time
			Hour = 0;

			// change the status to oversleep mode
			status = "OverSleepMode";

			// start coroutine
			StartCoroutine(GetComponent<BlockManager>().UiManager.WaitForOverSleep());
		}

		// show warning if in student mode 1 hour before the school time established
		if(GameCondition == "Student" && Hour >= 7 && StoryScene == 0 && name != "Classroom")
		{
			// activate warning
			GetComponent<BlockManager>().UiManager.Story.WarningDisplay();
		}
		// show overtime if in student mode 1 hour before the school hours over
		else if(GameCondition == "Student" && Hour >= 19)
		{
			// activate overtime
			GetComponent<BlockManager>().UiManager.Story.OverTimeDisplay();
		}
		
		// if day has passed 7, reset the day
		if(Day > 7)
		{
			// Day and Date only wrap when CheckTime runs. After GoTomorrow raises Day from 7 to 8,
			// it stays 8 until the next timer tick sets it to 1.
			Day = 1;
		}
		
		// if date has passed 30, reset the date and add month by 1
		if(Date > 30)
		{
			// Every month is counted as 30 dates, so date 30 + 1 becomes date 1 of the next month.
			Month++;
			Date = 1;
		}
		
		// if month has passed 12, reset the month and add year by 1
		if(Month > 12)
		{
			// Month 12 + 1 becomes month 1 of the next year.
			Year++;
			Month = 1;
		}
	}
	
	// all parameter for global access, inspector, and easy to read
	
	// character model ==================================================================================================
		
	public DatabaseManager Database
	{
		get { return database; }
	}

	public string CurrPlayer
	{
		get { return currPlayer; }
		set { currPlayer = value; }
	}
	
	/// <summary>
	/// Read-only. Only LoadData writes it.
	/// </summary>
	public float LoadXPos
	{
		get { return loadXPos; }
	}
	
	public int HeadIndex
	{
		get { return headIndex; }
		set { headIndex = value; }
	}
	
	public int BodyIndex
	{
		get { return bodyIndex; }
		set { bodyIndex = value; }
	}
	
	public int ShoulderLeftIndex
	{
		get { return shoulderLeftIndex; }
		set { shoulderLeftIndex = value; }
	}
	
	public int ShoulderRightIndex
	{
		get { return shoulderRightIndex; }
		set { shoulderRightIndex = value; }
	}
	
	public int ArmLeftIndex
	{
		get { return armLeftIndex; }
		set { armLeftIndex = value; }
	}
	
	public int ArmRightIndex
	{
		get { return armRightIndex; }
		set { armRightIndex = value; }
	}
	
	public int LegLeftIndex
	{
		get { return legLeftIndex; }
		set { legLeftIndex = value; }
	}
	
	public int LegRightIndex
	{
		get { return legRightIndex; }
		set { legRightIndex = value; }
	}
	
	public Material Head
	{
		get { return head; }
		set { head = value; }
	}
	
	public Material Body
	{
		get { return body; }
		set { body = value; }
	}
	
	public Material ShoulderLeft
	{
		get { return shoulderLeft; }
		set { shoulderLeft = value; }
	}
	
	public Material ShoulderRight
	{
		get { return shoulderRight; }
		set { shoulderRight = value; }
	}
	
	public Material ArmLeft
	{
		get { return armLeft; }
		set { armLeft = value; }
	}
	
	public Material ArmRight
	{
		get { return armRight; }
		set { armRight = value; }
	}
	
	public Material LegLeft
	{
		get { return legLeft; }
		set { legLeft = value; }
	}
	
	public Material LegRight
	{
		get { return legRight; }
		set { legRight = value; }
	}
	
	// player data ==================================================================================================
		
	public int WorkTimes
	{
		get { return workTimes; }
		set { workTimes = value; }
	}
	
	public int UseSkillItemTimes
	{
		get { return useSkillItemTimes; }
		set { useSkillItemTimes = value; }
	}
	
	public int Minutes
	{
		get { return minutes; }
		set { minutes = value; }
	}
	
	public int Hour
	{
		get { return hour; }
		set { hour = value; }
	}
	
	public int Day
	{
		get { return day; }
		set { day = value; }
	}
	
	public int Date
	{
		get { return date; }
		set { date = value; }
	}
	
	public int Month
	{
		get { return month; }
		set { month = value; }
	}
	
	public int Year
	{
		get { return year; }
		set { year = value; }
	}
	
	public int RealisticValue
	{
		get { return realisticValue; }
		set { realisticValue = value; }
	}
	
	public int InvestigativeValue
	{
		get { return investigativeValue; }
		set { investigativeValue = value; }
	}
	
	public int ArtisticValue
	{
		get { return artisticValue; }
		set { artisticValue = value; }
	}
	
	public int SocialValue
	{
		get { return socialValue; }
		set { socialValue = value; }
	}
	
	public int EnterprisingValue
	{
		get { return enterprisingValue; }
		set { enterprisingValue = value; }
	}
	
	public int ConventionalValue
	{
		get { return conventionalValue; }
		set { conventionalValue = value; }
	}
	
	/// <summary>
	/// The setter swaps the whole array. Code holding the old reference will not see later changes.
	/// </summary>
	public string[] UnlockItemSkill
	{
		get { return unlockItemSkill; }
		set { unlockItemSkill = value; }
	}
	
	public int[] UnlockJobArchievement
	{
		get { return unlockJobArchievement; }
		set { unlockJobArchievement = value; }
	}
	
	public int[] UnlockItemSkillArchievement
	{
		get { return unlockItemSkillArchievement; }
		set { unlockItemSkillArchievement = value; }
	}
	
	public int Money
	{
		get { return money; }
		set { money = value; }
	}

	public string LastScene
	{
		get { return lastScene; }
		set { lastScene = value; }
	}

	public bool IsOverSleep
	{
		get { return isOverSleep; }
		set { isOverSleep = value; }
	}

	public bool IsTick
	{
		get { return isTick; }
		set { isTick = value; }
	}
	
	public float VolumeSound
	{
		get { return volumeSound; }
		set { volumeSound = value; }
	}
	
	public float VolumeMusic
	{
		get { return volumeMusic; }
		set { volumeMusic = value; }
	}
	
	/// <summary>
	/// Compared as plain strings in several places, including "InGameMode", "SettingMode",
	/// "QuitMode", "OverSleepMode" and "GameOverMode". A misspelt value silently matches nothing.
	/// </summary>
	public string Status
	{
		get { return status; }
		set { status = value; }
	}

	/// <summary>
	/// Compared against "Student" and "Employee" in this class. Any other value skips both the
	/// daily cost and the student warnings.
	/// </summary>
	public string GameCondition
	{
		get { return gameCondition; }
		set { gameCondition = value; }
	}

	public int StoryScene
	{
		get { return storyScene; }
		set { storyScene = value; }
	}

	public string CurrJob
	{
		get { return currJob; }
		set { currJob = value; }
	}
	
	public string PlayerName
	{
		get { return playerName; }
		set { playerName = value; }
	}
	
	public int Reward
	{
		get { return reward; }
		set { reward = value; }
	}
	
	public string HigherRIASEC
	{
		get { return higherRIASEC; }
		set { higherRIASEC = value; }
	}
	
	public string JobRecommended
	{
		get { return jobRecommended; }
		set { jobRecommended = value; }
	}
	
	public int[] DoneSideStory
	{
		get { return doneSideStory; }
		set { doneSideStory = value; }
	}
}
