/*
 * Fills one minigame's copy of the player's state from a GameManager left over from the main game.
 * In Awake, this object's own tag decides which block-tagged object to read from. GetManagerData
 * copies the avatar materials and part indexes, clock, money, the six interest values, unlock and
 * story arrays and volume settings into this object's fields. It sets the hour to 17, adds two to
 * the work count, and then destroys the source object and the object tagged AudioBlock. The state
 * is then exposed through plain get/set properties.
 */
using UnityEngine;
using UnityEngine.UI;

public class TemplateGameManager : MonoBehaviour {
	string currPlayer;
	int headIndex;
	int bodyIndex;
	int shoulderLeftIndex;
	int shoulderRightIndex;
	int armLeftIndex;
	int armRightIndex;
	int legLeftIndex;
	int legRightIndex;
	Material head;
	Material body;
	Material shoulderLeft;
	Material shoulderRight;
	Material armLeft;
	Material armRight;
	Material legLeft;
	Material legRight;
	int workTimes;
	int useSkillItemTimes;
	int minutes;
	int hour;
	int day;
	int date;
	int month;
	int year;
	int money;
	int realisticValue;
	int investigativeValue;
	int artisticValue;
	int socialValue;
	int enterprisingValue;
	int conventionalValue;
	/// <summary>
	/// These default arrays (sizes 8, 6, 8 and 4) are kept only when Awake finds no matching
	/// manager. GetManagerData replaces them with the manager's own array references.
	/// </summary>
	string[] unlockItemSkill=new string[8];
	string gameCondition;
	string currJob;
	/// <summary>
	/// Volumes default to full (1.0) when no manager data is copied.
	/// </summary>
	float volumeSound=1.0f;
	float volumeMusic=1.0f;
	string playerName;
	int[] unlockJobArchievement = new int[6];
	int[] unlockItemSkillArchievement = new int[8];
	int storyScene;
	int[] doneSideStory = new int[4];
	bool isOverSleep;

	public string CurrPlayer{get{return currPlayer;}set{currPlayer=value;}}
	public int HeadIndex{get{return headIndex;}set{headIndex=value;}}
	public int BodyIndex{get{return bodyIndex;}set{bodyIndex=value;}}
	public int ShoulderLeftIndex{get{return shoulderLeftIndex;}set{shoulderLeftIndex=value;}}
	public int ShoulderRightIndex{get{return shoulderRightIndex;}set{shoulderRightIndex=value;}}
	public int ArmLeftIndex{get{return armLeftIndex;}set{armLeftIndex=value;}}
	public int ArmRightIndex{get{return armRightIndex;}set{armRightIndex=value;}}
	public int LegLeftIndex{get{return legLeftIndex;}set{legLeftIndex=value;}}
	public int LegRightIndex{get{return legRightIndex;}set{legRightIndex=value;}}
	public Material Head{get{return head;}set{head=value;}}
	public Material Body{get{return body;}set{body=value;}}
	public Material ShoulderLeft{get{return shoulderLeft;}set{shoulderLeft=value;}}
	public Material ShoulderRight{get{return shoulderRight;}set{shoulderRight=value;}}
	public Material ArmLeft{get{return armLeft;}set{armLeft=value;}}
	public Material ArmRight{get{return armRight;}set{armRight=value;}}
	public Material LegLeft{get{return legLeft;}set{legLeft=value;}}
	public Material LegRight{get{return legRight;}set{legRight=value;}}

	public int WorkTimes{get{return workTimes;}set{workTimes=value;}}
	public int UseSkillItemTimes{get{return useSkillItemTimes;}set{useSkillItemTimes=value;}}
	public int Minutes{get{return minutes;}set{minutes=value;}}
	public int Hour{get{return hour;}set{hour=value;}}
	public int Day{get{return day;}set{day=value;}}
	public int Date{get{return date;}set{date=value;}}
	public int Month{get{return month;}set{month=value;}}
	public int Year{get{return year;}set{year=value;}}
	public int Money{get{return money;}set{money=value;}}
	public int RealisticValue{get{return realisticValue;}set{realisticValue=value;}}
	public int InvestigativeValue{get{return investigativeValue;}set{investigativeValue=value;}}
	public int ArtisticValue{get{return artisticValue;}set{artisticValue=value;}}
	public int SocialValue{get{return socialValue;}set{socialValue=value;}}
	public int EnterprisingValue{get{return enterprisingValue;}set{enterprisingValue=value;}}
	public int ConventionalValue{get{return conventionalValue;}set{conventionalValue=value;}}
	public string[] UnlockItemSkill{get{return unlockItemSkill;}set{unlockItemSkill=value;}}
	public int[] UnlockJobArchievement{get{return unlockJobArchievement;}set{unlockJobArchievement=value;}}
	public int[] UnlockItemSkillArchievement{get{return unlockItemSkillArchievement;}set{unlockItemSkillArchievement=value;}}
	public string GameCondition{get{return gameCondition;}set{gameCondition=value;}}
	public string CurrJob{get{return currJob;}set{currJob=value;}}
	public float VolumeSound{get{return volumeSound;}set{volumeSound=value;}}
	public float VolumeMusic{get{return volumeMusic;}set{volumeMusic=value;}}
	public string PlayerName{get{return playerName;}set{playerName=value;}}
	public int StoryScene{get{return storyScene;}set{storyScene=value;}}
	public int[] DoneSideStory{get{return doneSideStory;}set{doneSideStory=value;}}
	public bool IsOverSleep{get{return isOverSleep;}set{isOverSleep=value;}}

	/// <summary>
	/// Each branch needs both the block object to exist and this object to carry the paired tag.
	/// Only the first matching branch runs. Teacher reads from BlockAObj, FireFighter and
	/// Programmer from BlockBObj, Pianist from BlockCObj, and Accountant and Entrepreneur from
	/// BlockDObj. If nothing matches, every field keeps its default: zero, null, or 1.0 for
	/// volumes.
	/// </summary>
	void Awake(){
		if (GameObject.FindGameObjectWithTag ("BlockAObj") && gameObject.tag == "TeacherMinigameManager") {
			GetManagerData (GameObject.FindGameObjectWithTag ("BlockAObj").GetComponent<GameManager> ());
		} else if (GameObject.FindGameObjectWithTag ("BlockBObj") && gameObject.tag == "FireFighterMinigameManager") {
			GetManagerData (GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<GameManager> ());
		} else if (GameObject.FindGameObjectWithTag ("BlockCObj") && gameObject.tag == "PianistMinigameManager") {
			GetManagerData (GameObject.FindGameObjectWithTag ("BlockCObj").GetComponent<GameManager> ());
		} else if (GameObject.FindGameObjectWithTag ("BlockDObj") && gameObject.tag == "AccountantMinigameManager") {
			GetManagerData (GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<GameManager> ());
		} else if (GameObject.FindGameObjectWithTag ("BlockDObj") && gameObject.tag == "EntrepreneurMinigameManager") {
			GetManagerData (GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<GameManager> ());
		} else if (GameObject.FindGameObjectWithTag ("BlockBObj") && gameObject.tag == "ProgrammerMinigameManager") {
			GetManagerData (GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<GameManager> ());
		}
		// The aspect is set after the branch chain, so it is forced to 11/6 (about 1.833) whether
		// or not any data was copied.
		Camera.main.aspect = 11f / 6f;
	}
	/// <summary>
	/// Copies every value from the given manager through the properties, then destroys the
	/// manager's GameObject. Because the source is destroyed, this must run once per minigame load,
	/// and only after all reads from the manager are done.
	/// </summary>
	private void GetManagerData(GameManager manager){
		CurrPlayer = manager.CurrPlayer;
		PlayerName = manager.PlayerName;
		Head = manager.Head;
		Body = manager.Body;
		ShoulderLeft = manager.ShoulderLeft;
		ShoulderRight = manager.ShoulderRight;
		ArmLeft = manager.ArmLeft;
		ArmRight = manager.ArmRight;
		LegLeft = manager.LegLeft;
		LegRight = manager.LegRight;
		HeadIndex = manager.HeadIndex;
		BodyIndex = manager.BodyIndex;
		ShoulderLeftIndex = manager.ShoulderLeftIndex;
		ShoulderRightIndex = manager.ShoulderRightIndex;
		ArmLeftIndex = manager.ArmLeftIndex;
		ArmRightIndex = manager.ArmRightIndex;
		LegLeftIndex = manager.LegLeftIndex;
		LegRightIndex = manager.LegRightIndex;
		WorkTimes = manager.WorkTimes;
		UseSkillItemTimes = manager.UseSkillItemTimes;
		Minutes = manager.Minutes;
		Hour = manager.Hour;
		Day = manager.Day;
		Date = manager.Date;
		Month = manager.Month;
		Year = manager.Year;
		Money = manager.Money;
		RealisticValue = manager.RealisticValue;
		InvestigativeValue = manager.InvestigativeValue;
		ArtisticValue = manager.ArtisticValue;
		SocialValue = manager.SocialValue;
		EnterprisingValue = manager.EnterprisingValue;
		ConventionalValue = manager.ConventionalValue;
		// Arrays are assigned by reference, not cloned. Changes made through these properties
		// change the same array instances the manager held, and those instances stay reachable
		// after the manager object is destroyed.
		UnlockItemSkill = manager.UnlockItemSkill;
		UnlockJobArchievement = manager.UnlockJobArchievement;
		UnlockItemSkillArchievement = manager.UnlockItemSkillArchievement;
		// Hour and WorkTimes are adjusted after their values have been copied, so the copied hour
		// is discarded. Minutes are kept: a copied time of 9:30 becomes 17:30. A copied WorkTimes
		// of 3 becomes 5.
		Hour = 17;
		WorkTimes += 2;
		// These fields are copied after the adjustments above. Their order relative to Hour and
		// WorkTimes does not matter.
		GameCondition = manager.GameCondition;
		CurrJob = manager.CurrJob;
		StoryScene = manager.StoryScene;
		DoneSideStory = manager.DoneSideStory;
		IsOverSleep = manager.IsOverSleep;
		VolumeMusic=manager.VolumeMusic;
		VolumeSound=manager.VolumeSound;
		// Unity's Destroy takes effect at the end of the current frame, so the manager has already
		// been read in full above. Removing it, along with the object tagged AudioBlock, leaves
		// this component as the holder of the copied state.
		Destroy (manager.gameObject);
		Destroy (GameObject.FindGameObjectWithTag("AudioBlock"));
	}
}
