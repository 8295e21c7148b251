/*
 * After waiting one frame, finds the scene's GameManager and UI manager by tag and shows the boy
 * or girl model named by the stored character choice. It then dresses that model in the stored
 * materials and places it. Placement sets only the model's local x position and y rotation, chosen
 * from this object's own tag and from the scene recorded as LastScene. Progress is saved at the
 * end. ChangeXPosition and ChangeYRotation must run after CurrPlayer is set, because both act on
 * it.
 */
using UnityEngine;
using System.Collections;

public class BlockManager : MonoBehaviour {
	GameManager gameManager;
	BlockUIManagerScript uiManager;
	public BlockUIManagerScript UiManager{get{return uiManager;}set{uiManager=value;}}
	public GameObject BoyObj;
	public GameObject GirlObj;
	GameObject currPlayer;
	public GameObject CurrPlayer{get{return currPlayer;}set{currPlayer=value;}}
	/// <summary>
	/// Starts as true, so other scripts that check IsActive in their own Start see true even before
	/// the coroutine runs.
	/// </summary>
	bool isActive=true;

	public bool IsActive{get{return isActive;}set{isActive=value;}}

	void Start () {
		StartCoroutine (WaitForStart ());
	}
	IEnumerator WaitForStart(){//supaya semua pengantinya load dulu baru yang ini
		yield return null;
		IsActive = true;
		// Unlike BlockAudioManager, this lookup ignores IsActive, and the first tag that exists
		// wins.
		if (GameObject.FindGameObjectWithTag ("BlockAObj")) {
			gameManager = GameObject.FindGameObjectWithTag ("BlockAObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockBObj")) {
			gameManager = GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockCObj")) {
			gameManager = GameObject.FindGameObjectWithTag ("BlockCObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockDObj")) {
			gameManager = GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("ApartementObj")) {
			gameManager = GameObject.FindGameObjectWithTag ("ApartementObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("SchoolHallObj")) {
			gameManager = GameObject.FindGameObjectWithTag ("SchoolHallObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("ClassroomObj")) {
			gameManager = GameObject.FindGameObjectWithTag ("ClassroomObj").GetComponent<GameManager> ();
		} else if (GameObject.FindGameObjectWithTag ("DormitoryObj")) {
			gameManager = GameObject.FindGameObjectWithTag ("DormitoryObj").GetComponent<GameManager> ();
		}

		// The UI manager found here is the one that BlockAudioManager reads its volume sliders
		// from.
		if (GameObject.FindGameObjectWithTag ("BlockAUIManager")) {
			UiManager= GameObject.FindGameObjectWithTag ("BlockAUIManager").GetComponent<BlockUIManagerScript> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockBUIManager")) {
			UiManager= GameObject.FindGameObjectWithTag ("BlockBUIManager").GetComponent<BlockUIManagerScript> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockCUIManager")) {
			UiManager= GameObject.FindGameObjectWithTag ("BlockCUIManager").GetComponent<BlockUIManagerScript> ();
		} else if (GameObject.FindGameObjectWithTag ("BlockDUIManager")) {
			UiManager= GameObject.FindGameObjectWithTag ("BlockDUIManager").GetComponent<BlockUIManagerScript> ();
		} else if (GameObject.FindGameObjectWithTag ("ApartementUIManager")) {
			UiManager = GameObject.FindGameObjectWithTag ("ApartementUIManager").GetComponent<BlockUIManagerScript> ();
		} else if (GameObject.FindGameObjectWithTag ("SchoolHallUIManager")) {
			UiManager= GameObject.FindGameObjectWithTag ("SchoolHallUIManager").GetComponent<BlockUIManagerScript> ();
		} else if (GameObject.FindGameObjectWithTag ("ClassroomUIManager")) {
			UiManager = GameObject.FindGameObjectWithTag ("ClassroomUIManager").GetComponent<BlockUIManagerScript> ();
		} else if (GameObject.FindGameObjectWithTag ("DormitoryUIManager")) {
			UiManager = GameObject.FindGameObjectWithTag ("DormitoryUIManager").GetComponent<BlockUIManagerScript> ();
		}

		// If CurrPlayer matches neither name, neither model is toggled, and the steps below act on
		// whatever CurrPlayer already holds.
		if (gameManager.CurrPlayer == "BoyChar") {//player spawn sesuai karakter terpilih
			BoyObj.SetActive (true);
			GirlObj.SetActive (false);
			CurrPlayer = BoyObj;
		} else if (gameManager.CurrPlayer == "GirlChar") {
			BoyObj.SetActive (false);
			GirlObj.SetActive (true);
			CurrPlayer = GirlObj;
		}

		// Only Head is tested, and its presence is taken as the sign that all eight materials are
		// stored. Each named child must exist under the chosen model.
		if (gameManager.Head != null) {//masukkan atribut item user ke pakaian player
			CurrPlayer.transform.FindChild ("Head").GetComponent<SkinnedMeshRenderer> ().material = gameManager.Head;
			CurrPlayer.transform.FindChild ("Body").GetComponent<SkinnedMeshRenderer> ().material = gameManager.Body;
			CurrPlayer.transform.FindChild ("ShoulderLeft").GetComponent<SkinnedMeshRenderer> ().material = gameManager.ShoulderLeft;
			CurrPlayer.transform.FindChild ("ShoulderRight").GetComponent<SkinnedMeshRenderer> ().material = gameManager.ShoulderRight;
			CurrPlayer.transform.FindChild ("ArmLeft").GetComponent<SkinnedMeshRenderer> ().material = gameManager.ArmLeft;
			CurrPlayer.transform.FindChild ("ArmRight").GetComponent<SkinnedMeshRenderer> ().material = gameManager.ArmRight;
			CurrPlayer.transform.FindChild ("LegLeft").GetComponent<SkinnedMeshRenderer> ().material = gameManager.LegLeft;
			CurrPlayer.transform.FindChild ("LegRight").GetComponent<SkinnedMeshRenderer> ().material = gameManager.LegRight;
		}

		// Reads this object's own GameManager rather than the one found by tag. For story scene 0
		// as a Student, the model keeps its placed rotation unless a scene branch below sets one.
		// In every other case it turns to 90 degrees first, and a branch may then override that.
		if (!(GetComponent<GameManager> ().StoryScene == 0 && GetComponent<GameManager> ().GameCondition == "Student")) {//set rotasi model player
			ChangeYRotation(90);	
		}

		if (gameObject.tag == "BlockAObj") {//atur lokasi lokasi player di spawn dan hilangkan object pembatas jika bukan status belom kerja
			// The boundary is removed only in BlockA and only for the Employee condition, and
			// GameObject.Find can only return it while it is still active.
			if (gameManager.GameCondition == "Employee" && GameObject.Find("Boundary")) {
				GameObject.Find ("Boundary").SetActive (false);
			}

			// The previous scene picks the spawn point. A LastScene with no matching branch leaves
			// the model where the scene placed it. Coming from MainMenu uses the saved LoadXPos.
			if (gameManager.LastScene == "BlockB") {
				ChangeXPosition (-3.042f);
				ChangeYRotation (180);
			} else if (gameManager.LastScene == "BlockD") {
				ChangeXPosition (1.496f);
				ChangeYRotation (0);
			} else if (gameManager.LastScene == "MainMenu") {
				ChangeXPosition (gameManager.LoadXPos);
				ChangeYRotation (0);
			}else if (gameManager.LastScene == "School"||gameManager.LastScene=="SchoolHall") {
				ChangeXPosition (-2.512f);
				ChangeYRotation (90);
			}
			
		} else if (gameObject.tag == "BlockBObj") {
			if (gameManager.LastScene == "BlockA") {
				ChangeXPosition (2.505f);
				ChangeYRotation (0);
			} else if (gameManager.LastScene == "FireStation") {
				ChangeXPosition (1.724f);
				ChangeYRotation (90);
			}else if (gameManager.LastScene == "ApplicationStudio") {
				ChangeXPosition (-1.041f);
				ChangeYRotation (90);
			}else if (gameManager.LastScene == "BlockC") {
				ChangeXPosition(-1.874f);
				ChangeYRotation (180);
			}else if (gameManager.LastScene == "MainMenu") {
				ChangeXPosition (gameManager.LoadXPos);
				ChangeYRotation (0);
			}
		} else if (gameObject.tag == "BlockCObj") {
			if (gameManager.LastScene == "BlockB") {
				ChangeXPosition (1.229f);
				ChangeYRotation (0);
			} else if (gameManager.LastScene == "BlockD") {
				ChangeXPosition (-2.485f);
				ChangeYRotation (180);
			} else if (gameManager.LastScene == "Apartement") {
				ChangeXPosition (0.358f);
				ChangeYRotation (90);
			} else if (gameManager.LastScene == "MusicStudio") {
				ChangeXPosition (-2.019f);
				ChangeYRotation (90);
			}else if (gameManager.LastScene == "MainMenu") {
				ChangeXPosition (gameManager.LoadXPos);
				ChangeYRotation (0);
			}
		} else if (gameObject.tag == "BlockDObj") {
			if (gameManager.LastScene == "BlockC") {
				ChangeXPosition (2.081f);
				ChangeYRotation (0);
			} else if (gameManager.LastScene == "BlockA") {
				ChangeXPosition (-1.622f);
				ChangeYRotation (180);
			} else if (gameManager.LastScene == "AccountantOffice") {
				ChangeXPosition (0.727f);
				ChangeYRotation (90);
			} else if (gameManager.LastScene == "BookStore") {
				ChangeXPosition (-1.142f);
				ChangeYRotation (90);
			}else if (gameManager.LastScene == "MainMenu") {
				ChangeXPosition (gameManager.LoadXPos);
				ChangeYRotation (0);
			}
		} else if (gameObject.tag == "ApartementObj") {
			// After oversleeping, the player spawns at a fixed spot and the game moves to the next
			// day. The flag is then cleared so that entering again does not advance another day.
			if (!gameManager.IsOverSleep) {
				if (gameManager.LastScene == "BlockC") {
					ChangeXPosition (2.805f);
					ChangeYRotation (0);
				}else if (gameManager.LastScene == "MainMenu") {
					ChangeXPosition (gameManager.LoadXPos);
					ChangeYRotation (0);
				}
			} else {
				ChangeXPosition (-0.288f);
				ChangeYRotation (90);
				gameManager.GoTomorrow ();
				gameManager.IsOverSleep = false;
			}
		} else if (gameObject.tag == "SchoolHallObj") {
			if (gameManager.LastScene == "BlockA") {
				ChangeXPosition (2.805f);
				ChangeYRotation (0);
			} else if (gameManager.LastScene == "Classroom") {
				ChangeXPosition (-3.03f);
				ChangeYRotation (90);
			} else if (gameManager.LastScene == "Dormitory") {
				ChangeXPosition (-4.652f);
				ChangeYRotation (180);
			}else if (gameManager.LastScene == "MainMenu") {
				ChangeXPosition (gameManager.LoadXPos);
				ChangeYRotation (0);
			}
		} else if (gameObject.tag == "ClassroomObj") {
			// Entering from SchoolHall only counts when StoryScene is 1. With StoryScene 0 and
			// LastScene SchoolHall, no branch matches and the position is left unchanged.
			if (gameManager.LastScene == "SchoolHall" && gameManager.StoryScene == 1) {
				ChangeXPosition (-1.124f);
				ChangeYRotation (0);
			}else if (gameManager.LastScene == "MainMenu") {
				ChangeXPosition (gameManager.LoadXPos);
				ChangeYRotation (0);
			}
		} else if (gameObject.tag == "DormitoryObj") {
			if (gameManager.LastScene == "SchoolHall") {
				// Uses this object's own GameManager for the story stage, as the rotation check
				// above does.
				if (GetComponent<GameManager> ().StoryScene == 0) {
					ChangeXPosition (-1.038f);
					ChangeYRotation (90);
				} else {
					ChangeXPosition (1.328f);
					ChangeYRotation (0);
				}
			}else if (gameManager.LastScene == "MainMenu") {
				ChangeXPosition (gameManager.LoadXPos);
				ChangeYRotation (0);
			}
			else {
				ChangeXPosition (-1.038f);
				ChangeYRotation (90);
			}
		}
		// Saves only after the spawn logic has run, which includes any day advance and flag reset
		// done above.
		gameManager.SaveData();
	}

	/// <summary>
	/// Only local x changes. For example, (0, 1, 2) with xPos 1.5 becomes (1.5, 1, 2).
	/// </summary>
	void ChangeXPosition(float xPos){
		Vector3 tempPos=CurrPlayer.transform.localPosition;
		tempPos.x=xPos;
		CurrPlayer.transform.localPosition=tempPos;
	}
	/// <summary>
	/// Only the y Euler angle is replaced; x and z keep their current values.
	/// </summary>
	void ChangeYRotation(float yRot){
		Vector3 tempRot=CurrPlayer.transform.localEulerAngles;
		tempRot.y=yRot;
		CurrPlayer.transform.localEulerAngles=tempRot;
	}
}
