/*
 * Runs one of three piano keys: it tracks which falling tone overlaps the key through 2D trigger
 * callbacks and judges each Q/W/E press, mouse click or touch against that tone. A hit sets the
 * manager's shared IsTone flag, clears the stored tone and dims the key briefly. A press with no
 * overlapping tone shows a miss alert, plays the miss clip and resets Combo. In the tutorial mode,
 * an enabled press plays the tutorial tone, shows the "great" alert and hides the tone after two
 * seconds. Start must run first, because every other method reads manager.
 */
using UnityEngine;
using System.Collections;

public class ButtonToneScript : MonoBehaviour {

	PianistMinigameManager manager;
	/// <summary>
	/// The tone object currently inside this key's trigger. It is set on enter and cleared on exit
	/// or on a hit, so null means this key has nothing in range.
	/// </summary>
	GameObject tone;

	void Start ()
	{
		manager = GameObject.FindGameObjectWithTag ("PianistMinigameManager").GetComponent<PianistMinigameManager>();
	}

	void Update ()
	{
		// Keyboard input and the keyboard tutorial step run only on Windows desktop, Windows Store
		// x86/x64 and the Windows editor.
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64
			|| Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WindowsEditor) {
			if (manager.Status == "InGameMode") {
				// Both checks are needed: tone belongs to this key only, while IsTouchWithTone is
				// shared and stays true whenever any key holds a tone.
				if (tone && manager.IsTouchWithTone) {
					// This compares the tone's required button with the pressed letter, not with
					// this key's name. So any key holding a tone meant for Button1 records the hit
					// when Q is pressed.
					if (Input.GetKeyDown (KeyCode.Q) && tone.GetComponent<ToneScript> ().RightButton == "Button1") {
						manager.IsTone = true;
						tone = null;
						StartCoroutine (ClickAnim ());
					} else if (Input.GetKeyDown (KeyCode.W) && tone.GetComponent<ToneScript> ().RightButton == "Button2") {
						manager.IsTone = true;
						tone = null;
						StartCoroutine (ClickAnim ());
					} else if (Input.GetKeyDown (KeyCode.E) && tone.GetComponent<ToneScript> ().RightButton == "Button3") {
						manager.IsTone = true;
						tone = null;
						StartCoroutine (ClickAnim ());
					} else if (Input.GetKeyDown (KeyCode.Q) && name == "Button1" || Input.GetKeyDown (KeyCode.W) && name == "Button2"
						|| Input.GetKeyDown (KeyCode.E) && name == "Button3") {
						// The miss is judged one frame later, so that another key's script
						// handling the same press has a chance to set IsTone first.
						StartCoroutine (WaitForMiss());
					}
				} else if (name == "Button1" && Input.GetKeyDown (KeyCode.Q)) {
					manager.UiManager.ShowAlert ("miss");
					manager.AudioManager.PlaySound (manager.AudioManager.MissClip);
					manager.Combo = 0;
				} else if (name == "Button2" && Input.GetKeyDown (KeyCode.W)) {
					manager.UiManager.ShowAlert ("miss");
					manager.AudioManager.PlaySound (manager.AudioManager.MissClip);
					manager.Combo = 0;
				} else if (name == "Button3" && Input.GetKeyDown (KeyCode.E)) {
					manager.UiManager.ShowAlert ("miss");
					manager.AudioManager.PlaySound (manager.AudioManager.MissClip);
					manager.Combo = 0;
				}
			}
			// Only W on Button2 counts here. IsButtonEnable is cleared at once, so further presses
			// do nothing while it stays false.
			if (manager.Status == "HowToPlayDescriptionMode" && manager.UiManager.IsButtonEnable &&
			    Input.GetKeyDown (KeyCode.W) && name == "Button2") {
				manager.UiManager.IsButtonEnable = false;
				manager.UiManager.TutorialTone.GetComponent<AudioSource> ().Play ();
				transform.FindChild ("Aura").gameObject.GetComponent<Animator> ().SetTrigger ("Show");
				manager.UiManager.IsToneFinish = true;
				// Sprite and particles are hidden while the sound plays; WaitForSound restores
				// them after two seconds and then deactivates the tone object.
				manager.UiManager.TutorialTone.GetComponent<SpriteRenderer> ().enabled = false;
				manager.UiManager.TutorialTone.transform.FindChild ("Particle System").gameObject.SetActive (false);
				StartCoroutine (WaitForSound ());
				manager.UiManager.AlertObj.GetComponent<UnityEngine.UI.Image> ().sprite = manager.UiManager.GreatSprite;
				manager.UiManager.AlertObj.SetTrigger ("FadeIn");
				StartCoroutine (ClickAnim ());
			}
		}

		// This runs on every platform. It drops IsTone once no key overlaps a tone, so a hit does
		// not carry over to the next tone.
		if (manager.IsTone && !manager.IsTouchWithTone) {
			manager.IsTone = false;
		}
	}

	/// <summary>
	/// Reads the shared IsTone one frame after the press. If no key has recorded a hit by then, the
	/// press scores as a miss.
	/// </summary>
	IEnumerator WaitForMiss()
	{
		yield return null;
		if (!manager.IsTone) {
			manager.UiManager.ShowAlert ("miss");
			manager.AudioManager.PlaySound (manager.AudioManager.MissClip);
			manager.Combo = 0;
			print("test2");
		}
	}

	/// <summary>
	/// Sets the key's alpha to 0.8 for 0.2 seconds as press feedback, then back to 1.
	/// </summary>
	IEnumerator ClickAnim()
	{
		Color thisCol = GetComponent<SpriteRenderer>().color;
		thisCol.a = 0.8f;
		GetComponent<SpriteRenderer>().color = thisCol;
		yield return new WaitForSeconds (0.2f);
		thisCol.a = 1f;
		GetComponent<SpriteRenderer>().color = thisCol;
	}

	/// <summary>
	/// Click version of the keyboard logic; here the tone's required button is compared with this
	/// key's own name.
	/// </summary>
	void OnMouseDown ()
	{
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64
			|| Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WindowsEditor) {
			// A click on a key holding a tone for a different button does nothing, whereas the
			// keyboard path counts that as a miss.
			if (tone && manager.Status == "InGameMode") {
				if (manager.IsTouchWithTone && tone.GetComponent<ToneScript> ().RightButton == gameObject.name) {
					manager.IsTone = true;
					tone = null;
					StartCoroutine (ClickAnim ());
				}
			} else if (manager.Status == "InGameMode") {
				manager.UiManager.ShowAlert ("miss");
				manager.AudioManager.PlaySound (manager.AudioManager.MissClip);
				manager.Combo = 0;
			}
			// Unlike the keyboard tutorial, a click on any key completes this step.
			if (manager.Status == "HowToPlayDescriptionMode" && manager.UiManager.IsButtonEnable) {
				manager.UiManager.IsButtonEnable = false;
				manager.UiManager.TutorialTone.GetComponent<AudioSource> ().Play ();
				transform.FindChild ("Aura").gameObject.GetComponent<Animator> ().SetTrigger ("Show");
				manager.UiManager.IsToneFinish = true;
				manager.UiManager.TutorialTone.GetComponent<SpriteRenderer> ().enabled = false;
				manager.UiManager.TutorialTone.transform.FindChild ("Particle System").gameObject.SetActive (false);
				StartCoroutine (WaitForSound ());
				manager.UiManager.AlertObj.GetComponent<UnityEngine.UI.Image> ().sprite = manager.UiManager.GreatSprite;
				manager.UiManager.AlertObj.SetTrigger ("FadeIn");
				StartCoroutine (ClickAnim ());
			}
		}
	}

	/// <summary>
	/// Same judging as OnMouseDown, but with no platform check, no debug of it and no ClickAnim in
	/// the tutorial branch.
	/// </summary>
	void OnTouchDown ()
	{
		if (tone && manager.Status == "InGameMode") {
			if (manager.IsTouchWithTone && tone.GetComponent<ToneScript> ().RightButton == gameObject.name) {
				print(tone.GetComponent<ToneScript>().RightButton);
				manager.IsTone = true;
				tone = null;
				StartCoroutine (ClickAnim ());
			}
		} else if (manager.Status == "InGameMode") {
			manager.UiManager.ShowAlert ("miss");
			manager.AudioManager.PlaySound (manager.AudioManager.MissClip);
			manager.Combo = 0;
		}
		if (manager.Status == "HowToPlayDescriptionMode" && manager.UiManager.IsButtonEnable) {
			manager.UiManager.IsButtonEnable = false;
			manager.UiManager.TutorialTone.GetComponent<AudioSource> ().Play ();
			transform.FindChild ("Aura").gameObject.GetComponent<Animator> ().SetTrigger ("Show");
			manager.UiManager.IsToneFinish = true;
			manager.UiManager.TutorialTone.GetComponent<SpriteRenderer> ().enabled = false;
			manager.UiManager.TutorialTone.transform.FindChild ("Particle System").gameObject.SetActive (false);
			StartCoroutine (WaitForSound ());
			manager.UiManager.AlertObj.GetComponent<UnityEngine.UI.Image> ().sprite = manager.UiManager.GreatSprite;
			manager.UiManager.AlertObj.SetTrigger ("FadeIn");
		}
	}

	/// <summary>
	/// Waits two seconds, restores the tutorial tone's sprite and particles, then deactivates the
	/// tone object.
	/// </summary>
	IEnumerator WaitForSound ()
	{
		yield return new WaitForSeconds (2f);
		manager.UiManager.TutorialTone.GetComponent<SpriteRenderer> ().enabled = true;
		manager.UiManager.TutorialTone.transform.FindChild ("Particle System").gameObject.SetActive (true);
		manager.UiManager.TutorialTone.gameObject.SetActive (false);
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// Only "Tone"-tagged objects are tracked; if a second tone enters, it replaces the first.
		if (other.tag == "Tone") {
			manager.IsTouchWithTone = true;
			tone = other.gameObject;
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "Tone") {
			manager.IsTouchWithTone = false;
			tone = null;
			// IsTouchWithTone is shared by all keys. Leaving one key must not clear it while
			// another key still holds a tone, so every "Button"-tagged key is checked and the flag
			// is restored if any has one.
			foreach (GameObject key in GameObject.FindGameObjectsWithTag ("Button")) {
				if (key.GetComponent<ButtonToneScript> ().tone) {
					manager.IsTouchWithTone = true;
				}
			}
		}
	}
}
