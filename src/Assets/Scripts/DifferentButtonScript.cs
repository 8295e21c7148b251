/*
 * Handles clicks and touches on one marked spot: in the tutorial only the object named
 * RightButton1 advances the lesson, and in play each spot ID is counted once toward RightAnswer,
 * with a sound and a mark.
 */
using UnityEngine;

public class DifferentButtonScript : MonoBehaviour {
	ProgrammerMinigameManager manager;
	public int ID;

	void Start() {
		// An object with this tag must exist when this starts, because every click handler reads
		// the manager found here.
		manager = GameObject.FindGameObjectWithTag ("ProgrammerMinigameManager").GetComponent <ProgrammerMinigameManager>();
	}

	void OnMouseDown () {
		
		// Mouse clicks count only on Windows players and the Windows editor; OnTouchDown repeats
		// the same logic with no platform check.
		if (Application.platform == RuntimePlatform.WindowsPlayer
	    || Application.platform == RuntimePlatform.WSAPlayerX64
		|| Application.platform == RuntimePlatform.WSAPlayerX86
		|| Application.platform == RuntimePlatform.WindowsEditor) { 
			// Tutorial Mode
			if (manager.Status == "HowToPlayDescriptionMode"
				&& manager.UiManager.IsDifferentBtn && name == "RightButton1") {
				manager.UiManager.ClickDiffBtn ();
			} 

			// Game Mode
			else if (manager.Status == "InGameMode" && !manager.IsDiffChosen [ID]) {
				manager.AudioManager.PlaySound(manager.AudioManager.ValidClip);
				manager.IsDiffChosen [ID] = true;
				manager.RightAnswer += 1;
				manager.UiManager.MarkTheSpot (ID);
			}
		}
	}

	void OnTouchDown() {

		// Tutorial Mode
		if (manager.Status == "HowToPlayDescriptionMode" 
			&& manager.UiManager.IsDifferentBtn && name == "RightButton1") {
			manager.UiManager.ClickDiffBtn ();
		} 

		// Game Mode
		else if (manager.Status == "InGameMode" && !manager.IsDiffChosen [ID])
		{
			manager.AudioManager.PlaySound(manager.AudioManager.ValidClip);
			manager.IsDiffChosen[ID] = true;
			manager.RightAnswer += 1;
			manager.UiManager.MarkTheSpot (ID);
		}

	}
}
