/*
 * Lets the player drag the small paper by mouse or touch toward a drop zone, a trigger named
 * CheckCollideSmallPaper. The drag follows the pointer's offset from where it was pressed, moves
 * only up and right, and is capped at 1.5 on each axis. If the paper is released outside the zone
 * it snaps back to the local origin. IsCollide is kept up to date by the trigger callbacks and is
 * read by AccountantUIManager to move the tutorial on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SmallPaperScript: MonoBehaviour {

	private AccountMinigameManager manager;
	/// <summary>
	/// Pointer position (world) and paper position (local) recorded when pressed; every drag step
	/// is measured from these.
	/// </summary>
	private Vector3 startTouchPos, startPos;
	private bool isCollide;

	public bool IsCollide {
		get {
			return isCollide;
		}

		set {
			isCollide = value;
		}
	}

	void Start() {
		manager = GameObject.FindGameObjectWithTag("AccountantMinigameManager").GetComponent<AccountMinigameManager>();
	}

	void OnMouseDown() {
		if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64 || Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WindowsEditor) {
			// Input counts during the tutorial only after the drag hint is shown, and in game only
			// while the manager's IsSmallPaperDrag is false.
			if((manager.UiManager.IsSmallPaperAvailable && manager.Status == "HowToPlayDescriptionMode") || (manager.Status == "InGameMode" && !manager.IsSmallPaperDrag)) {
				startTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				startPos = transform.localPosition;
			}
		}
	}

	void OnMouseDrag() {
		if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64 || Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WindowsEditor) {
			if((manager.UiManager.IsSmallPaperAvailable && manager.Status == "HowToPlayDescriptionMode") || (manager.Status == "InGameMode" && !manager.IsSmallPaperDrag)) {
				Vector3 mouseOnWorld = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// Example: from startPos (0,0), moving the pointer by (2, 0.5) gives (2, 0.5),
				// which is accepted and then clamped below to (1.5, 0.5); moving by (1, -0.2)
				// fails the y test, so the paper stays where it was.
				Vector3 touchSum = startPos + (mouseOnWorld - startTouchPos);
				if(touchSum.x > startPos.x && touchSum.y > startPos.y) {
					transform.localPosition = touchSum;
				}

				// Clamps are applied to the position after the update, so they also bind when the
				// move above was rejected.
				if(transform.localPosition.x > 1.5f) {
					touchSum = transform.localPosition;
					touchSum.x = 1.5f;
					transform.localPosition = touchSum;
				}

				if(transform.localPosition.y > 1.5f) {
					touchSum = transform.localPosition;
					touchSum.y = 1.5f;
					transform.localPosition = touchSum;
				}
			}
		}
	}

	void OnMouseUp() {
		if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64 || Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WindowsEditor) {
			if((manager.UiManager.IsSmallPaperAvailable && manager.Status == "HowToPlayDescriptionMode") || (manager.Status == "InGameMode" && !manager.IsSmallPaperDrag)) {
				// A release outside the drop zone snaps the paper back to the origin; z keeps its
				// current value.
				if(!isCollide) {
					Vector3 tempPos = transform.localPosition;
					tempPos.x = 0;
					tempPos.y = 0;
					transform.localPosition = tempPos;
				}
			}
		}
	}

	/// <summary>
	/// The touch handlers mirror the mouse ones using the first touch, with no platform check.
	/// </summary>
	void OnTouchDown() {
		if((manager.UiManager.IsSmallPaperAvailable && manager.Status == "HowToPlayDescriptionMode") || (manager.Status == "InGameMode" && !manager.IsSmallPaperDrag)) {
			startTouchPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			startPos = transform.localPosition;
		}
	}

	void OnTouchStay() {
		if((manager.UiManager.IsSmallPaperAvailable && manager.Status == "HowToPlayDescriptionMode") || (manager.Status == "InGameMode" && !manager.IsSmallPaperDrag)) {
			Vector3 touchMoved = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector3 touchSum = startPos + (touchMoved - startTouchPos);
			if(touchSum.x > startPos.x && touchSum.y > startPos.y) {
				transform.localPosition = touchSum;
			}

			if(transform.localPosition.x > 1.5f) {
				touchSum = transform.localPosition;
				touchSum.x = 1.5f;
				transform.localPosition = touchSum;
			}

			if(transform.localPosition.y > 1.5f) {
				touchSum = transform.localPosition;
				touchSum.y = 1.5f;
				transform.localPosition = touchSum;
			}
		}
	}

	void OnTouchUp() {
		if((manager.UiManager.IsSmallPaperAvailable && manager.Status == "HowToPlayDescriptionMode") || (manager.Status == "InGameMode" && !manager.IsSmallPaperDrag)) {
			if(!isCollide) {
				Vector3 tempPos = transform.localPosition;
				tempPos.x = 0;
				tempPos.y = 0;
				transform.localPosition = tempPos;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		// The zone is matched by object name, so renaming that object stops drops from being
		// detected.
		if(other.name == "CheckCollideSmallPaper") {
			isCollide = true;
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		if(other.name == "CheckCollideSmallPaper") {
			isCollide = false;
		}
	}
}
