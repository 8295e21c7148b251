/*
 * Moves and scores one falling tone in the pianist minigame. In InGameMode it falls at the
 * manager's ToneSpeed. Touching a Button-tagged trigger arms it, and if manager.IsTone is set
 * while it is armed, the tone plays, raises Combo and Score, and hides itself. Reaching a Boundary
 * counts a miss and destroys it. In the tutorial, the TutorialTone is halted at two heights and
 * moved on by TutorialToneMid and TutorialToneBot.
 */
using UnityEngine;

public class ToneScript : MonoBehaviour {
	PianistMinigameManager manager;
	public string RightButton;
	bool isTouchWithButton;

	Animator aura;

	void Start () {
		manager = GameObject.FindGameObjectWithTag ("PianistMinigameManager").GetComponent<PianistMinigameManager>();
	}

	void Update () {
		// In Game Mode
		if (manager.Status == "InGameMode") {
			
			// Set Tone Velocity
			Vector3 velocity = GetComponent<Rigidbody2D> ().velocity;
			// Velocity is reset every frame, so a change to ToneSpeed takes effect at once.
			velocity.y = -manager.ToneSpeed;
			GetComponent<Rigidbody2D> ().velocity = velocity;

            // Set Tone on Button
            if (isTouchWithButton && manager.IsTone) {
				// aura is cleared after its first use, so the Show trigger and the great alert
				// fire once per tone.
				if (aura) {
					aura.GetComponent<Animator> ().SetTrigger ("Show");
					aura = null;
                    manager.UiManager.ShowAlert("great");
                }
				GetComponent<AudioSource> ().Play ();

				if (manager.Status == "InGameMode") {
					manager.Combo += 1;
					// Combo rises before scoring, so the 42nd hit in a row adds 100 + 4200 / 42 =
					// 200.
					manager.Score += 100 + 100 * manager.Combo / 42;
					// With its collider disabled, the tone gets no more trigger events, so it can
					// neither score again nor count as a miss at the boundary.
					GetComponent<Collider2D> ().enabled = false;
					GetComponent<SpriteRenderer> ().enabled = false;
					transform.FindChild ("Particle System").gameObject.SetActive (false);
					manager.IsTouchWithTone = false;
					isTouchWithButton = false;
				}

			}
		}

		// Pause Mode
		else if (manager.Status == "PauseMode") {
			
			// Velocity = 0
			Vector3 velocity = GetComponent<Rigidbody2D> ().velocity;
			velocity.y = 0;
			GetComponent<Rigidbody2D> ().velocity = velocity;
				
		} 

		// Tutorial Mode
		if (manager.Status == "HowToPlayDescriptionMode" && gameObject == manager.UiManager.TutorialTone.gameObject) {
			
			// First tutorial stop: the tone is pinned at y = 0 and stays there until
			// TutorialToneBot releases it; IsToneMid keeps this stop from repeating.
			if (transform.localPosition.y <= 0f && !manager.UiManager.IsToneMid) {
				manager.UiManager.IsToneMid = true;

                // Movement Speed 0 karena tidak butuh waypoint
                GetComponent<Rigidbody2D>().isKinematic = true;
                Vector3 velocity = GetComponent<Rigidbody2D>().velocity;
                velocity.y = 0f;
                GetComponent<Rigidbody2D>().velocity = velocity;

					Vector3 position = transform.localPosition;
					position.y = 0f;
					transform.localPosition = position;
					return;
				}

			// Second stop at y = -3.29, reached only after the first; IsToneEnable marks it.
			if (transform.localPosition.y <= -3.29f && manager.UiManager.IsToneMid && !manager.UiManager.IsToneEnable) {
				manager.UiManager.IsToneEnable = true;

					// Set Position
					// isKinematic harus true jika position ditentukan secara manual
					GetComponent<Rigidbody2D> ().isKinematic = true;

					Vector3 position = transform.localPosition;
					position.y = -3.29f;
					transform.localPosition = position;

					// Movement Speed 0 karena tidak butuh waypoint
					Vector3 velocity = GetComponent<Rigidbody2D> ().velocity;
					velocity.y = 0f;
					GetComponent<Rigidbody2D> ().velocity = velocity;

					return;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		// Touch with button
		if (other.tag == "Button") {
			aura = other.transform.FindChild ("Aura").gameObject.GetComponent<Animator> ();
			isTouchWithButton = true;
		}

		// Touch with boundary
		if (other.tag == "Boundary") {
			manager.UiManager.ShowAlert ("miss");
			manager.AudioManager.PlaySound(manager.AudioManager.MissClip);
			manager.Combo = 0;
			Destroy (gameObject);
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		// Not longer touch button
		if (other.tag == "Button") {
			isTouchWithButton = false;
		}
	}

	public void TutorialToneMid() {
		if (transform.localPosition.y > 0) {
			Vector3 velocity = GetComponent<Rigidbody2D> ().velocity;
			velocity.y = -5f;
			GetComponent<Rigidbody2D> ().velocity = velocity;
		}
	}

	public void TutorialToneBot() {
		if (transform.localPosition.y > -4.43) {
			GetComponent<Rigidbody2D> ().isKinematic = false;
			Vector3 velocity = GetComponent<Rigidbody2D> ().velocity;
			velocity.y = -5f;
			GetComponent<Rigidbody2D> ().velocity = velocity;
        }
	}
}
