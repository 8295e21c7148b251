/*
 * Keeps one copy of the game's progress, player appearance and audio settings in fields, and
 * mirrors them to Unity PlayerPrefs under fixed string keys. Callers pass a full snapshot to
 * SaveAllData, or only the two volumes to SaveVolume. Both copy the values into the fields and
 * then call OnSave, which writes every field back to PlayerPrefs. OnLoad reads the same keys into
 * the fields, using fallbacks for keys never written, and the properties expose the result. Until
 * OnLoad runs, the properties return the field initializers.
 */
using UnityEngine;

public class DatabaseManager : MonoBehaviour {

	/// <summary>
	/// These initializers are the values seen before OnLoad runs. They do not all match OnLoad's
	/// fallbacks: currArea starts as "MainMenu" but loads as an empty string when its key is
	/// missing.
	/// </summary>
	private string currPlayer = "BoyChar"; 
	private string playerName;
	private string currArea = "MainMenu";
	private float currXPos;
	private int workTimes;
	private int useSkillItemTimes;
	private int minutes;
	private int hour = 9;
	private int day = 1;
	private int date = 1;
	private int month = 1;
	private int year = 2015;
	private int money = 500;
	private int realisticValue;
	private int investigativeValue;
	private int artisticValue;
	private int socialValue;
	private int enterprisingValue;
	private int conventionalValue;
	/// <summary>
	/// The array sizes set how many indexed keys OnSave and OnLoad use: 8 UnlockItemSkill keys, 6
	/// and 8 achievement keys, and 4 DoneSideStory keys. Entries of unlockItemSkill are null until
	/// OnLoad fills any missing key with "lock".
	/// </summary>
	private string[] unlockItemSkill = new string[8];
	private int[] unlockJobArchievement = new int[6];
	private int[] unlockItemSkillArchievement = new int[8];
	private int headIndex;
	private int bodyIndex;
	private int shoulderLeftIndex;
	private int shoulderRightIndex;
	private int armLeftIndex;
	private int armRightIndex;
	private int legLeftIndex;
	private int legRightIndex;
	private string gameCondition;
	private int storyScene;
	private int[] doneSideStory = new int[4];
	private string currJob;
	private float volumeMusic = 1.0f;
	private float volumeSound = 1.0f;

	/// <summary>
	/// Most properties are read-only, so stored state changes only through SaveAllData, SaveVolume,
	/// OnLoad or the two setters below.
	/// </summary>
	public string CurrPlayer {
		get {
			return currPlayer;
		}
	}
	public string PlayerName {
		get {
			return playerName;
		}
	}
	public string CurrArea {
		get {
			return currArea;
		}
	}
	public float CurrXPos {
		get {
			return currXPos;
		}
	}
	public int WorkTimes {
		get {
			return workTimes;
		}
	}
	public int UseSkillItemTimes {
		get {
			return useSkillItemTimes;
		}
	}
	public int Minutes {
		get {
			return minutes;
		}
	}
	public int Hour {
		get {
			return hour;
		}
	}
	public int Day {
		get {
			return day;
		}
	}
	public int Date {
		get {
			return date;
		}
	}
	public int Month {
		get {
			return month;
		}
	}
	public int Year {
		get {
			return year;
		}
	}
	public int Money {
		get {
			return money;
		}
	}
	public int RealisticValue {
		get {
			return realisticValue;
		}
	}
	public int InvestigativeValue {
		get {
			return investigativeValue;
		}
	}
	public int ArtisticValue {
		get {
			return artisticValue;
		}
	}
	/// <summary>
	/// Setting this changes memory only. The new value reaches PlayerPrefs on the next OnSave,
	/// which SaveVolume also triggers because OnSave writes every field.
	/// </summary>
	public int SocialValue {
		get {
			return socialValue;
		}
		set {
			socialValue = value;
		}
	}
	public int EnterprisingValue {
		get {
			return enterprisingValue;
		}
	}
	public int ConventionalValue {
		get {
			return conventionalValue;
		}
	}
	/// <summary>
	/// Returns the stored array itself, so callers that change its elements change what the next
	/// OnSave writes, and OnLoad overwrites elements in place in whatever array is held. The other
	/// array properties behave the same way.
	/// </summary>
	public string[] UnlockItemSkill {
		get {
			return unlockItemSkill;
		}
	}
	public int[] UnlockJobArchievement {
		get {
			return unlockJobArchievement;
		}
	}
	public int[] UnlockItemSkillArchievement {
		get {
			return unlockItemSkillArchievement;
		}
	}
	public int HeadIndex {
		get {
			return headIndex;
		}
	}
	public int BodyIndex {
		get {
			return bodyIndex;
		}
	}
	public int ShoulderLeftIndex {
		get {
			return shoulderLeftIndex;
		}
	}
	public int ShoulderRightIndex {
		get {
			return shoulderRightIndex;
		}
	}
	public int ArmLeftIndex {
		get {
			return armLeftIndex;
		}
	}
	public int ArmRightIndex {
		get {
			return armRightIndex;
		}
	}
	public int LegLeftIndex {
		get {
			return legLeftIndex;
		}
	}
	public int LegRightIndex {
		get {
			return legRightIndex;
		}
	}
	public string GameCondition {
		get {
			return gameCondition;
		}
	}
	public int StoryScene {
		get {
			return storyScene;
		}
	}
	public int[] DoneSideStory {
		get {
			return doneSideStory;
		}
	}
	/// <summary>
	/// Like SocialValue, this setter is persisted only by a later OnSave.
	/// </summary>
	public string CurrJob {
		get {
			return currJob;
		}
		set {
			currJob = value;
		}
	}
	public float VolumeMusic {
		get {
			return volumeMusic;
		}
	}
	public float VolumeSound {
		get {
			return volumeSound;
		}
	}

	//----------------MARK---------
	public void SaveAllData( string currPlayer, 
		string playerName,
		string currArea,
		float currXPos, 
		int workTimes, 
		int useSkillItemTimes, 
		int minutes, 
		int hour,
		int day,
		int date,
		int month,
		int year,
		int money, 
		int realisticValue, 
		int investigativeValue, 
		int artisticValue, 
		int socialValue, 
		int enterprisingValue, 
		int conventionalValue, 
		string[] unlockItemSkill, 
		int[] unlockJobArchievement, 
		int[] unlockItemSkillArchievement, 
		int headIndex, 
		int bodyIndex, 
		int shoulderLeftIndex, 
		int shoulderRightIndex, 
		int armLeftIndex, 
		int armRightIndex, 
		int legLeftIndex, 
		int legRightIndex, 
		string gameCondition, 
		int storyScene, 
		int[] doneSideStory, 
		string currJob, 
		float volumeMusic, 
		float volumeSound ) {

		// Arrays are stored by reference, not copied, so the caller's arrays become the saved
		// state and later OnLoad calls write into them. Their lengths also decide how many indexed
		// keys OnSave writes.
		this.currPlayer = currPlayer;
		this.playerName = playerName;
		this.currArea = currArea;
		this.currXPos = currXPos;
		this.workTimes = workTimes;
		this.useSkillItemTimes = useSkillItemTimes;
		this.minutes = minutes;
		this.hour = hour;
		this.day = day;
		this.date = date;
		this.month = month;
		this.year = year;
		this.money = money;
		this.realisticValue = realisticValue;
		this.investigativeValue = investigativeValue;
		this.artisticValue = artisticValue;
		this.socialValue = socialValue;
		this.enterprisingValue = enterprisingValue;
		this.conventionalValue = conventionalValue;
		this.unlockItemSkill = unlockItemSkill;
		this.unlockJobArchievement = unlockJobArchievement;
		this.unlockItemSkillArchievement = unlockItemSkillArchievement;
		this.headIndex = headIndex;
		this.bodyIndex = bodyIndex;
		this.shoulderLeftIndex = shoulderLeftIndex;
		this.shoulderRightIndex = shoulderRightIndex;
		this.armLeftIndex = armLeftIndex;
		this.armRightIndex = armRightIndex;
		this.legLeftIndex = legLeftIndex;
		this.legRightIndex = legRightIndex;
		this.gameCondition = gameCondition;
		this.storyScene = storyScene;
		this.doneSideStory = doneSideStory;
		this.currJob = currJob;
		this.volumeMusic = volumeMusic;
		this.volumeSound = volumeSound;

		// Saving after all assignments makes PlayerPrefs match the full new snapshot. A null array
		// argument makes OnSave throw at its Length after the earlier keys are already set.
		OnSave();
	}

	/// <summary>
	/// Changes just the two volumes, but OnSave rewrites every key, so the current values of all
	/// other fields are written too. Before any OnLoad, that means the initializer values.
	/// </summary>
	public void SaveVolume( float volumeMusic, float volumeSound ) {
		this.volumeMusic = volumeMusic;
		this.volumeSound = volumeSound;

		OnSave();
	}


	//--------------SAVE------------------
	private void OnSave() {
		// Each key matches a name read in OnLoad; renaming one here but not there loses that value
		// on the next load. Nothing here calls PlayerPrefs.Save, so writing to disk is left to
		// Unity's normal handling.
		PlayerPrefs.SetString("CurrPlayer", currPlayer);
		PlayerPrefs.SetString("PlayerName", playerName);
		PlayerPrefs.SetString("CurrArea", currArea);
		PlayerPrefs.SetFloat("CurrXPos", currXPos);
		PlayerPrefs.SetInt("WorkTimes", workTimes);
		PlayerPrefs.SetInt("UseSkillItemTimes", useSkillItemTimes);
		PlayerPrefs.SetInt("Minutes", minutes);
		PlayerPrefs.SetInt("Hour", hour);
		PlayerPrefs.SetInt("Day", day);
		PlayerPrefs.SetInt("Date", date);
		PlayerPrefs.SetInt("Month", month);
		PlayerPrefs.SetInt("Year", year);
		PlayerPrefs.SetInt("Money", money);
		PlayerPrefs.SetInt("RealisticValue", realisticValue);
		PlayerPrefs.SetInt("InvestigativeValue", investigativeValue);
		PlayerPrefs.SetInt("ArtisticValue", artisticValue);
		PlayerPrefs.SetInt("SocialValue", socialValue);
		PlayerPrefs.SetInt("EnterprisingValue", enterprisingValue);
		PlayerPrefs.SetInt("ConventionalValue", conventionalValue);
		// Indexed keys are the base name plus the index, so index 3 gives "UnlockItemSkill3". The
		// count comes from the current array length.
		for(int i = 0; i < unlockItemSkill.Length; i++) {
			PlayerPrefs.SetString("UnlockItemSkill"+i, unlockItemSkill[i]);	
		}
		for(int i = 0; i < unlockJobArchievement.Length; i++) {
			PlayerPrefs.SetInt("UnlockJobArchievement"+i, unlockJobArchievement[i]);	
		}
		for(int i = 0; i < unlockItemSkillArchievement.Length; i++) {
			PlayerPrefs.SetInt("UnlockItemSkillArchievement"+i, unlockItemSkillArchievement[i]);	
		}
		PlayerPrefs.SetInt("HeadIndex", headIndex);
		PlayerPrefs.SetInt("BodyIndex", bodyIndex);
		PlayerPrefs.SetInt("ShoulderLeftIndex", shoulderLeftIndex);
		PlayerPrefs.SetInt("ShoulderRightIndex", shoulderRightIndex);
		PlayerPrefs.SetInt("ArmLeftIndex", armLeftIndex);
		PlayerPrefs.SetInt("ArmRightIndex", armRightIndex);
		PlayerPrefs.SetInt("LegLeftIndex", legLeftIndex);
		PlayerPrefs.SetInt("LegRightIndex", legRightIndex);
		PlayerPrefs.SetString("GameCondition", gameCondition);		
		PlayerPrefs.SetInt("StoryScene", storyScene);
		for( int i = 0; i < doneSideStory.Length; i++ ) {
			PlayerPrefs.SetInt("DoneSideStory"+i, doneSideStory[i]);	
		}
		PlayerPrefs.SetString("CurrJob", currJob);
		PlayerPrefs.SetFloat("VolumeMusic", volumeMusic);
		PlayerPrefs.SetFloat("VolumeSound", volumeSound);
	}

	//---------------RESET SAVE---------------------
	public void OnResetSave() {
		// DeleteAll removes every PlayerPrefs key, not only those written here, and leaves the
		// fields unchanged, so a later OnSave writes the in-memory state back. Call OnLoad
		// afterwards to get the fallback values.
		PlayerPrefs.DeleteAll();		
	}


	//-----------------------LOAD----------------------
	public void OnLoad() {
		// Each read supplies a fallback used only when the key has never been written. On a fresh
		// install or after OnResetSave, the game starts at hour 9, day 1, date 1, month 1, year
		// 2015, with "BoyChar", "Student" and "Unemployment".
		currPlayer = PlayerPrefs.GetString ("CurrPlayer", "BoyChar");
		playerName = PlayerPrefs.GetString ("PlayerName", "Player");
		currArea = PlayerPrefs.GetString ("CurrArea", string.Empty);
		currXPos = PlayerPrefs.GetFloat ("CurrXPos", 0.0f);
		workTimes = PlayerPrefs.GetInt ("WorkTimes", 0);
		useSkillItemTimes = PlayerPrefs.GetInt ("UseSkillItemTimes", 0);
		minutes = PlayerPrefs.GetInt ("Minutes", 0);
		hour = PlayerPrefs.GetInt ("Hour", 9);
		day = PlayerPrefs.GetInt ("Day", 1);
		date = PlayerPrefs.GetInt ("Date", 1);
		month = PlayerPrefs.GetInt ("Month", 1);
		year = PlayerPrefs.GetInt ("Year", 2015);
		// Money falls back to 0 here, not to the 500 of the field initializer.
		money = PlayerPrefs.GetInt ("Money", 0);
		realisticValue = PlayerPrefs.GetInt ("RealisticValue", 0);
		investigativeValue = PlayerPrefs.GetInt ("InvestigativeValue", 0);
		artisticValue = PlayerPrefs.GetInt ("ArtisticValue", 0);
		socialValue = PlayerPrefs.GetInt ("SocialValue", 0);
		enterprisingValue = PlayerPrefs.GetInt ("EnterprisingValue", 0);
		conventionalValue = PlayerPrefs.GetInt ("ConventionalValue", 0);
		// These loops use the current array lengths, which match the saved counts only if
		// SaveAllData passed arrays of the same lengths. Extra saved indices are ignored, and
		// missing ones get the fallback.
		for(int i = 0; i < unlockItemSkill.Length; i++) {
			unlockItemSkill[i] = PlayerPrefs.GetString("UnlockItemSkill"+i, "lock");	
		}
		for(int i = 0; i < unlockJobArchievement.Length; i++) {
			unlockJobArchievement[i] = PlayerPrefs.GetInt("UnlockJobArchievement"+i, 0);	
		}
		for(int i = 0; i < unlockItemSkillArchievement.Length; i++) {
			unlockItemSkillArchievement[i] = PlayerPrefs.GetInt("UnlockItemSkillArchievement"+i, 0);	
		}
		headIndex = PlayerPrefs.GetInt ("HeadIndex", 0);
		bodyIndex = PlayerPrefs.GetInt ("BodyIndex", 0);
		shoulderLeftIndex = PlayerPrefs.GetInt ("ShoulderLeftIndex", 0);
		shoulderRightIndex = PlayerPrefs.GetInt ("ShoulderRightIndex", 0);
		armLeftIndex = PlayerPrefs.GetInt ("ArmLeftIndex", 0);
		armRightIndex = PlayerPrefs.GetInt ("ArmRightIndex", 0);
		legLeftIndex = PlayerPrefs.GetInt ("LegLeftIndex", 0);
		legRightIndex = PlayerPrefs.GetInt ("LegRightIndex", 0);
		gameCondition = PlayerPrefs.GetString ("GameCondition", "Student");
		storyScene = PlayerPrefs.GetInt ("StoryScene", 0);
		for( int i = 0; i < doneSideStory.Length; i++ ) {
			doneSideStory[i] = PlayerPrefs.GetInt("DoneSideStory"+i, 0);	
		}
		currJob = PlayerPrefs.GetString ("CurrJob", "Unemployment");
		// The volume fallbacks of 1.0 match the initializers, so unset audio loads at full level.
		volumeMusic = PlayerPrefs.GetFloat("VolumeMusic", 1.0f);
		volumeSound = PlayerPrefs.GetFloat("VolumeSound", 1.0f);
	}
}
