/*
 * Handles a single UI button whose click runs whichever action was last armed: entering a scene,
 * sleeping, using a skill item, opening the shop or talking to someone. Other scripts arm it
 * through GoTo, WantSleep, UseSkillItem, OpenShop or Talk, which set a mode flag, store an
 * argument and enable the button, while the Cancel methods clear it again. ClickEnter finds a
 * BlockManager by tag on first use and acts only while the GameManager status is "InGameMode". It
 * gates the six minigame scenes by hour and work count, then dispatches to the action. Coroutines
 * fade and load scenes, advance the clock when sleeping, and re-enable the button after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class EnterButtonScript : MonoBehaviour {
	
	/// <summary>
	/// Found on the first click by FindManager rather than at startup, then reused for later
	/// clicks.
	/// </summary>
	BlockManager manager;
	/// <summary>
	/// Every action needs this to be true; ClickEnter clears it while an action runs, and EnableBtn
	/// or PlayerSleep sets it back.
	/// </summary>
	bool isBtnEnable;
	/// <summary>
	/// Read by the minigame gate in ClickEnter even when another mode flag is set, so its last
	/// value affects sleep, item and talk clicks too.
	/// </summary>
	string nextScene;
	bool isSleep;
	bool isShop;
	bool isUseSkillItem;
	string skillItemName;
	/// <summary>
	/// Swapped onto this object's Image by the arming methods; OpenShop leaves the current sprite
	/// unchanged.
	/// </summary>
	public Sprite EnterBtn, SleepBtn, UseSkillItemBtn, TalkBtn;
	string personName;
	bool isTalk;

	public bool IsBtnEnable {
		get {
			return isBtnEnable;
		}
		set {
			isBtnEnable = value;
		}
	}

	//--------------------Manager-------------------
	void FindManager() {
		// Tags are checked in this fixed order and the first tagged object found wins; if none
		// exist, manager stays unset.
		if (GameObject.FindGameObjectWithTag ("BlockAObj")) {
			manager = GameObject.FindGameObjectWithTag ("BlockAObj").GetComponent<BlockManager> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockBObj")) {
			manager = GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<BlockManager> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockCObj")) {
			manager = GameObject.FindGameObjectWithTag ("BlockCObj").GetComponent<BlockManager> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockDObj")) {
			manager = GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<BlockManager> ();
		} else if( GameObject.FindGameObjectWithTag("ApartementObj")) {
			manager = GameObject.FindGameObjectWithTag("ApartementObj").GetComponent<BlockManager>();
		} else if (GameObject.FindGameObjectWithTag ("SchoolHallObj")) {
			manager = GameObject.FindGameObjectWithTag ("SchoolHallObj").GetComponent<BlockManager> ();
		} else if( GameObject.FindGameObjectWithTag("ClassroomObj")) {
			manager = GameObject.FindGameObjectWithTag("ClassroomObj").GetComponent<BlockManager>();
		} else if( GameObject.FindGameObjectWithTag("DormitoryObj")) {
			manager = GameObject.FindGameObjectWithTag("DormitoryObj").GetComponent<BlockManager>();
		}
	}

	//----------------Go To-------------------
	public void GoTo( string NextScene ) {
		GetComponent<Image> ().sprite = EnterBtn;
		nextScene = NextScene;
		isBtnEnable = true;
	}

	//-------------Shop-------------------------
	public void OpenShop() {
		isShop = true;
		isBtnEnable = true;
	}
	public void CancelShop() {
		isShop = false;
		isBtnEnable = false;
	}

	//------------Sleep-------------------
	public void WantSleep() {
		GetComponent<Image> ().sprite = SleepBtn;
		isSleep = true;
		isBtnEnable = true;
	}

	//-----------Use Skill Item---------
	public void UseSkillItem( string skillItem ) {
		GetComponent<Image> ().sprite = UseSkillItemBtn;
		skillItemName = skillItem;
		isBtnEnable = true;
		isUseSkillItem = true;
	}
	public void CancelUseSkillItem() {
		skillItemName = string.Empty;
		isBtnEnable = false;
		isUseSkillItem = false;
	}

	//-----------Dont Want Sleep---------
	public void DontWantSleep() {
		isSleep = false;
		isBtnEnable = false;
	}

	//---------CancelGoTo---------------
	public void CancelGoTo() {
		// Only disables the button; nextScene keeps its value.
		isBtnEnable = false;
	}

	//----------------------Talk------------------
	public void Talk(string person) {
		GetComponent<Image> ().sprite = TalkBtn;
		personName = person;
		isTalk = true;
		isBtnEnable = true;
	}


	public void CancelTalk() {
		personName = string.Empty;
		isTalk = false;
		isBtnEnable = false;
	}

	//-------------------------------------------------------
	public void ClickEnter() {
		// Unity's bool conversion on components also treats a destroyed manager as missing, which
		// triggers a new search.
		if (!manager) {
			FindManager();
		}
		if (isBtnEnable && manager.GetComponent<GameManager> ().Status == "InGameMode") {
			manager.GetComponent<GameManager> ().AudioManager.PlaySound (manager.GetComponent<GameManager> ().AudioManager.ButtonClip);
			// Because && binds tighter than ||, this passes when isShop is set, OR WorkTimes <= 2
			// with Hour from 6 to 12, OR nextScene is not one of the six minigames. With Hour 14
			// and "Classroom" it passes on the last clause, but "TeacherMinigame" at Hour 14 falls
			// to the else branch.
			if (isShop || manager.GetComponent<GameManager> ().WorkTimes <= 2 && manager.GetComponent<GameManager> ().Hour >= 6 && manager.GetComponent<GameManager> ().Hour <= 12 || (nextScene != "TeacherMinigame" && nextScene != "FireFighterMinigame" && nextScene != "AccountantMinigame" && nextScene != "PianisMinigame" && nextScene != "EntrepreneurMinigame" && nextScene != "ProgrammerMinigame" )) {
				// The button is disabled and status set to "ChangeSceneMode" before dispatching,
				// so further clicks are ignored until something restores them.
				isBtnEnable = false;
				manager.CurrPlayer.GetComponent<PlayerPrototypeScript> ().IdlePosition ();
				manager.GetComponent<GameManager> ().Status = "ChangeSceneMode";
				// Mode flags are tested in this order, so sleep takes precedence over item, shop
				// and talk if more than one flag is set.
				if (isSleep) {
					// Sleep is refused while GameCondition is "Student" and StoryScene is 0; the
					// button is re-enabled so the player can pick something else.
					if (!(manager.GetComponent<GameManager>().GameCondition == "Student" && manager.GetComponent<GameManager>().StoryScene == 0 )) {
						manager.IsActive = false;
						manager.GetComponent<GameManager> ().StoryScene = 0;
						StartCoroutine (PlayerSleep ());
					} else {
						manager.UiManager.ShowEnoughSleepAnim();
						isBtnEnable = true;
					}
				} else if (isUseSkillItem) {
					// Item use counts as work and is allowed only while WorkTimes is below 3.
					if (manager.GetComponent<GameManager>().WorkTimes < 3 ) {
						manager.GetComponent<GameManager>().WorkTimes++;
						// Each item increments its own counter slot and raises fixed stat values.
						// The achievement check uses == 5, so the unlock fires once, on the fifth
						// use.
						if (skillItemName == "Dumble") {
							manager.GetComponent<GameManager>().UnlockItemSkillArchievement[0]++;
							manager.GetComponent<GameManager>().RealisticValue++;
							if (manager.GetComponent<GameManager> ().UnlockItemSkillArchievement [0] == 5) {
								manager.UiManager.transform.FindChild ("PhoneUI").GetComponent<PhoneUIScript> ().EnableItemSkillAchievement (0);
							}
						} else if (skillItemName == "Books") {
							manager.GetComponent<GameManager>().UnlockItemSkillArchievement[1]++;
							manager.GetComponent<GameManager>().SocialValue++;
							manager.GetComponent<GameManager>().EnterprisingValue++;
							manager.GetComponent<GameManager>().ArtisticValue++;
							if (manager.GetComponent<GameManager> ().UnlockItemSkillArchievement [1] == 5) {
								manager.UiManager.transform.FindChild ("PhoneUI").GetComponent<PhoneUIScript> ().EnableItemSkillAchievement (1);
							}
						} else if (skillItemName == "Globe") {
							manager.GetComponent<GameManager>().UnlockItemSkillArchievement[2]++;
							manager.GetComponent<GameManager>().EnterprisingValue++;
							manager.GetComponent<GameManager>().ConventionalValue++;
							if (manager.GetComponent<GameManager> ().UnlockItemSkillArchievement [2] == 5) {
								manager.UiManager.transform.FindChild ("PhoneUI").GetComponent<PhoneUIScript> ().EnableItemSkillAchievement (2);
							}
						} else if (skillItemName == "Laptop") {
							manager.GetComponent<GameManager>().UnlockItemSkillArchievement[3]++;
							manager.GetComponent<GameManager>().InvestigativeValue++;
							manager.GetComponent<GameManager>().ConventionalValue++;
							if (manager.GetComponent<GameManager> ().UnlockItemSkillArchievement [3] == 5) {
								manager.UiManager.transform.FindChild ("PhoneUI").GetComponent<PhoneUIScript> ().EnableItemSkillAchievement (3);
							}
						} else if (skillItemName == "Mirror") {
							manager.GetComponent<GameManager>().UnlockItemSkillArchievement[4]++;
							manager.GetComponent<GameManager>().SocialValue++;
							manager.GetComponent<GameManager>().EnterprisingValue++;
							if (manager.GetComponent<GameManager> ().UnlockItemSkillArchievement [4] == 5) {
								manager.UiManager.transform.FindChild ("PhoneUI").GetComponent<PhoneUIScript> ().EnableItemSkillAchievement (4);
							}
						} else if (skillItemName == "MusicianItems") {
							manager.GetComponent<GameManager>().UnlockItemSkillArchievement[5]++;
							manager.GetComponent<GameManager>().ArtisticValue++;
							if (manager.GetComponent<GameManager> ().UnlockItemSkillArchievement [5] == 5) {
								manager.UiManager.transform.FindChild ("PhoneUI").GetComponent<PhoneUIScript> ().EnableItemSkillAchievement (5);
							}
						} else if (skillItemName == "TV") {
							manager.GetComponent<GameManager>().UnlockItemSkillArchievement[6]++;
							manager.GetComponent<GameManager>().SocialValue++;
							manager.GetComponent<GameManager>().RealisticValue++;
							if (manager.GetComponent<GameManager> ().UnlockItemSkillArchievement [6] == 5) {
								manager.UiManager.transform.FindChild ("PhoneUI").GetComponent<PhoneUIScript> ().EnableItemSkillAchievement (6);
							}
						} else if (skillItemName == "WhiteBoard") {
							manager.GetComponent<GameManager>().UnlockItemSkillArchievement[7]++;
							manager.GetComponent<GameManager>().SocialValue++;
							manager.GetComponent<GameManager>().InvestigativeValue++;
							manager.GetComponent<GameManager>().RealisticValue++;
							if (manager.GetComponent<GameManager> ().UnlockItemSkillArchievement [7] == 5) {
								manager.UiManager.transform.FindChild ("PhoneUI").GetComponent<PhoneUIScript> ().EnableItemSkillAchievement (7);
							}
						}
						// Shown for any item name, including ones not matched above, which change
						// no counters or stats.
						manager.UiManager.ShowBubble( skillItemName );
					} else {
						// At the work limit the button is disabled and re-enabled two seconds
						// later by EnableBtn.
						isBtnEnable = false;
						manager.CurrPlayer.GetComponent<PlayerPrototypeScript>().IdlePosition();
						manager.UiManager.ShowOverWorkAnim();
						StartCoroutine(EnableBtn());
					}
				} else if (isShop) {
					manager.UiManager.OpenShop();
				} else if (isTalk) {
					if (personName == "Max") {
						manager.UiManager.Story.PlayMaxStoryScene1();
					} else if(personName == "Milia&Titania") {
						manager.UiManager.Story.PlayMiliaAndTitaniaStoryScene1();
					} else if(personName == "Charles") {
						manager.UiManager.Story.PlayCharlesStoryScene1();
					} else if(personName == "MarkAndRichard") {
						manager.UiManager.Story.PlayMarkAndRichardStoryScene1();
					}
				} else {
					// Plain scene change. These four interior scenes load without the loading
					// screen; every other scene shows it.
					manager.IsActive = false;
					if (nextScene == "Apartement" || nextScene == "SchoolHall" || nextScene == "Dormitory" || nextScene == "Classroom") {
						StartCoroutine (ChangeSceneAnim (false));
					} else {
						StartCoroutine (ChangeSceneAnim (true));
					}
				}
			} else {
				// Reached only for a minigame that failed the gate. Hour 12 passes the gate when
				// WorkTimes <= 2, so with Hour 12 and WorkTimes 3 this late-work branch runs
				// rather than the overwork one.
				if (manager.GetComponent<GameManager>().Hour < 6 || manager.GetComponent<GameManager> ().Hour >= 12 ) {
					if (nextScene == "TeacherMinigame" || nextScene == "FireFighterMinigame" || nextScene == "AccountantMinigame" || nextScene == "PianisMinigame" || nextScene == "EntrepreneurMinigame" || nextScene == "ProgrammerMinigame" ) {
						isBtnEnable = false;
						manager.CurrPlayer.GetComponent<PlayerPrototypeScript>().IdlePosition();
						manager.UiManager.ShowLateWorkAnim();
						StartCoroutine (EnableBtn ());
					}
				} else if (manager.GetComponent<GameManager>().WorkTimes >= 2 ) {
					if (nextScene == "TeacherMinigame" || nextScene == "FireFighterMinigame" || nextScene == "AccountantMinigame" || nextScene == "PianisMinigame" || nextScene == "EntrepreneurMinigame" || nextScene == "ProgrammerMinigame" ) {
						isBtnEnable = false;
						manager.CurrPlayer.GetComponent<PlayerPrototypeScript>().IdlePosition();
						manager.UiManager.ShowOverWorkAnim();
						StartCoroutine (EnableBtn ());
					}
				}
			}
		}
	}


	/// <summary>
	/// Restores clicks after the warning animations, which the callers size to two seconds.
	/// </summary>
	IEnumerator EnableBtn() {
		yield return new WaitForSeconds (2.0f);
		isBtnEnable = true;
	} 

	//-----------Change Scene------------
	IEnumerator ChangeSceneAnim( bool isShowLoadingScreen ) {
		// Repeats the status and manager lock so the coroutine also holds when started on its own.
		manager.GetComponent<GameManager> ().Status = "ChangeSceneMode";
		manager.IsActive = false;
		manager.UiManager.BlackBox.SetTrigger ("FadeIn");
		yield return new WaitForSeconds (1);
		// Disabling the EventSystem blocks all UI input while the scene loads; nothing in this
		// coroutine turns it back on.
		GameObject.Find("EventSystem").SetActive(false);
		// Additive loading keeps the current scene alive alongside nextScene.
		AsyncOperation ao = SceneManager.LoadSceneAsync(nextScene, LoadSceneMode.Additive);
		if( isShowLoadingScreen ) {
			manager.UiManager.LoadingUI.SetActive(true);
			// The progress bar is updated each frame only when the loading screen is shown;
			// otherwise the coroutine ends without waiting for the load.
			while (!ao.isDone){
				manager.UiManager.LoadingBar.value = ao.progress;
				yield return null;
			}
		}

	}

	//---------PlayerSleep--------------
	IEnumerator PlayerSleep() {
		manager.UiManager.BlackBox.SetTrigger ("FadeIn");
		yield return new WaitForSeconds (1);
		// Sleep advances the clock. Before 6 the player sleeps six hours (Hour 3 becomes 9, same
		// day). Otherwise the expression reduces to 6 for any Hour (22 gives 6+2+22-24 = 6), so
		// the player wakes at 6 and GoTomorrow moves to the next day.
		if (manager.GetComponent<GameManager>().Hour < 6) {
			manager.GetComponent<GameManager>().Hour = 6 + manager.GetComponent<GameManager>().Hour;
		} else {
			manager.GetComponent<GameManager>().Hour = 6+ (24 - manager.GetComponent<GameManager>().Hour) + manager.GetComponent<GameManager>().Hour - 24;
			manager.GetComponent<GameManager>().GoTomorrow();

		}
		// After the clock is set, CheckTime runs, input and status are restored, and the game
		// saves before the tutorial is validated.
		manager.GetComponent<GameManager>().Minutes = 0;
		manager.GetComponent<GameManager>().CheckTime ();
		isBtnEnable = true;
		manager.IsActive = true;
		manager.GetComponent<GameManager>().Status = "InGameMode";
		manager.GetComponent<GameManager>().SaveData();
		manager.UiManager.ValidateTutorial();
	}
}
