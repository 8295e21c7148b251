/*
 * Handles clicks and touches on the correct-answer button. During the tutorial it only marks
 * itself as chosen and tints its sprite; AccountantUIManager's FixedUpdate then plays the next
 * step. In game it tints the sprite and calls manager.CorrectAnswer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CorrectBtnScript: MonoBehaviour {
	private AccountMinigameManager manager;
	private bool isChosen;

	/// <summary>
	/// Tint applied on press; ResetGame sets the sprite back to white.
	/// </summary>
	public Color tempCol;

	public bool IsChosen {
		get {
			return isChosen;
		}

		set {
			isChosen = value;
		}
	}

	void Start() {
		manager = GameObject.FindGameObjectWithTag("AccountantMinigameManager").GetComponent<AccountMinigameManager>();
	}

	void OnMouseDown() {
		// Mouse clicks are handled only on Windows and UWP players and in the Windows editor;
		// other platforms use OnTouchDown.
		if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64 || Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WindowsEditor) {
			if(manager.Status == "HowToPlayDescriptionMode" && manager.UiManager.IsBtnEnable && manager.UiManager.IsAvailableClickCorrect) {
				isChosen = true;
				GetComponent<SpriteRenderer>().color = tempCol;
			} else if(manager.Status == "InGameMode" && manager.UiManager.IsBtnEnable) {
				GetComponent<SpriteRenderer>().color = tempCol;
				manager.CorrectAnswer();
			}
		}
	}

	/// <summary>
	/// Same checks as the mouse path, without the platform test.
	/// </summary>
	void OnTouchDown() {
		if(manager.Status == "HowToPlayDescriptionMode" && manager.UiManager.IsBtnEnable && manager.UiManager.IsAvailableClickCorrect) {
			isChosen = true;
			GetComponent<SpriteRenderer>().color = tempCol;
		} else if(manager.Status == "InGameMode" && manager.UiManager.IsBtnEnable) {
			GetComponent<SpriteRenderer>().color = tempCol;
			manager.CorrectAnswer();
		}
	}
}
