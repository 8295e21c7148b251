/*
 * Moves the water aim in the firefighter minigame and lets it put out fires. Off Windows, the
 * accelerometer places it directly, snapped to a 0.2 grid and clamped to the playfield. On
 * Windows, WASD adds to a Rigidbody2D velocity capped at ±3 per axis, and ShockWave keeps adding
 * small random kicks. Movement runs only in game, or in the tutorial once IsCaliberEnable is true.
 * Trigger callbacks mark when the aim reaches the center or a fire, drain fire Health at 40 per
 * second and change the helper text when a person is hit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class WaterCaliber : MonoBehaviour {

	FireFighterMinigameScript manager;
	/// <summary>
	/// Set on entering a "Center" trigger; nothing in this script clears it except through the
	/// public setter. It gates the tutorial fire.
	/// </summary>
	bool isCenter;
	bool isCollideFire;
	/// <summary>
	/// Velocity added each frame while a key is held. At 0.1 per frame, one key takes 30 frames to
	/// reach the ±3 cap.
	/// </summary>
	float xSpeed = 0.1f;
	float ySpeed = 0.1f;

	public bool IsCenter {
		get { return isCenter; }
		set { isCenter = value; }
	}

	public bool IsCollideFire {
		get{ return isCollideFire; }
		set{ isCollideFire = value; }
	}

	void Start ()
	{
		manager = GameObject.FindGameObjectWithTag ("FireFighterMinigameManager").GetComponent<FireFighterMinigameScript> ();
		// The random drift runs only on the Windows platforms, where movement goes through
		// velocity.
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64
			|| Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WindowsEditor) {
			StartCoroutine (ShockWave());
		}
	}

	void Update ()
	{	
		if (Application.platform != RuntimePlatform.WindowsPlayer && Application.platform != RuntimePlatform.WSAPlayerX64
			&& Application.platform != RuntimePlatform.WSAPlayerX86 && Application.platform != RuntimePlatform.WindowsEditor) {
			if (manager.Status == "HowToPlayDescriptionMode" && manager.UiManager.IsCaliberEnable ||
			    manager.Status == "InGameMode") {
				// Tilt is scaled by 40. For example, acceleration (0.05, -0.6) gives local
				// position (0.5, 0), so the +0.6 offset makes a y tilt of -0.6 the rest height.
				Vector3 newPos = new Vector3 (Input.acceleration.x * 40 - 1.5f, (Input.acceleration.y + 0.6f) * 40, 0);
				transform.localPosition = newPos;
				Vector3 tempPos = transform.position;
				// Multiplying by 5, rounding and dividing snaps to 0.2 steps; for example, 1.37
				// becomes 6.85, then 7, then 1.4. This damps small jitter.
				tempPos.x = Mathf.Round (tempPos.x * 5) / 5;
				tempPos.y = Mathf.Round (tempPos.y * 5) / 5;
				transform.position = tempPos;

				// Keeps the aim within x -6.22 to 3.55 and y -3.16 to 2.47.
				if (transform.position.x < -6.22f) {
					transform.position = new Vector3 (-6.22f, transform.position.y, 0);
				} else if (transform.position.x > 3.55f) {
					transform.position = new Vector3 (3.55f, transform.position.y, 0);
				}
				if (transform.position.y < -3.16f) {
					transform.position = new Vector3 (transform.position.x, -3.16f, 0);
				} else if (transform.position.y > 2.47f) {
					transform.position = new Vector3 (transform.position.x, 2.47f, 0);
				}
			} 
		} else {
			if (manager.Status == "HowToPlayDescriptionMode" && manager.UiManager.IsCaliberEnable ||
				manager.Status == "InGameMode") {
				// Speed gain depends on frame rate, because 0.1 is added every frame the key is
				// held.
				if (Input.GetKey (KeyCode.W)) {
					Vector2 tempSpeed = GetComponent<Rigidbody2D> ().velocity;
					tempSpeed.y += ySpeed;
					GetComponent<Rigidbody2D> ().velocity = tempSpeed;
				}
				if (Input.GetKey (KeyCode.A)) {
					Vector2 tempSpeed = GetComponent<Rigidbody2D> ().velocity;
					tempSpeed.x -= xSpeed;
					GetComponent<Rigidbody2D> ().velocity = tempSpeed;
				}
				if (Input.GetKey (KeyCode.S)) {
					Vector2 tempSpeed = GetComponent<Rigidbody2D> ().velocity;
					tempSpeed.y -= ySpeed;
					GetComponent<Rigidbody2D> ().velocity = tempSpeed;
				}
				if (Input.GetKey (KeyCode.D)) {
					Vector2 tempSpeed = GetComponent<Rigidbody2D> ().velocity;
					tempSpeed.x += xSpeed;
					GetComponent<Rigidbody2D> ().velocity = tempSpeed;
				}
				// Position is clamped but velocity is not zeroed, so the aim stays against an edge
				// until the velocity turns.
				if (transform.position.x < -6.22f) {
					transform.position = new Vector3 (-6.22f, transform.position.y, 0);
				} else if (transform.position.x > 3.55f) {
					transform.position = new Vector3 (3.55f, transform.position.y, 0);
				}
				if (transform.position.y < -3.16f) {
					transform.position = new Vector3 (transform.position.x, -3.16f, 0);
				} else if (transform.position.y > 2.47f) {
					transform.position = new Vector3 (transform.position.x, 2.47f, 0);
				}
				// Each axis is capped separately, so diagonal speed can reach about 4.24.
				if (GetComponent<Rigidbody2D> ().velocity.x < -3) {
					Vector2 tempSpeed = GetComponent<Rigidbody2D> ().velocity;
					tempSpeed.x = -3;
					GetComponent<Rigidbody2D> ().velocity = tempSpeed;
				} else if (GetComponent<Rigidbody2D> ().velocity.x > 3) {
					Vector2 tempSpeed = GetComponent<Rigidbody2D> ().velocity;
					tempSpeed.x = 3;
					GetComponent<Rigidbody2D> ().velocity = tempSpeed;
				}
				if (GetComponent<Rigidbody2D> ().velocity.y < -3) {
					Vector2 tempSpeed = GetComponent<Rigidbody2D> ().velocity;
					tempSpeed.y = -3;
					GetComponent<Rigidbody2D> ().velocity = tempSpeed;
				} else if (GetComponent<Rigidbody2D> ().velocity.y > 3) {
					Vector2 tempSpeed = GetComponent<Rigidbody2D> ().velocity;
					tempSpeed.y = 3;
					GetComponent<Rigidbody2D> ().velocity = tempSpeed;
				}
			}
		}
	}

	/// <summary>
	/// Endless loop: while movement is allowed, it adds a kick of up to 0.05 with a random sign to
	/// each axis; otherwise it waits a frame and checks again.
	/// </summary>
	IEnumerator ShockWave ()
	{
		while (true) {
			if (manager.Status == "HowToPlayDescriptionMode" && manager.UiManager.IsCaliberEnable ||
			    manager.Status == "InGameMode") {
				// Integer Random.Range excludes the upper bound, so each value is 0 or 1, a coin
				// flip for the sign.
				int randNum1 = Random.Range (0, 2);
				int randNum2 = Random.Range (0, 2);
				float randXSpeed = Random.Range (0.0f, 0.05f);
				float randYSpeed = Random.Range (0.0f, 0.05f);
				if (randNum1 == 1) {
					randXSpeed *= -1;
				}
				if (randNum2 == 1) {
					randYSpeed *= -1;
				}
				Vector2 tempSpeed = GetComponent<Rigidbody2D> ().velocity;
				tempSpeed.x += randXSpeed;
				tempSpeed.y += randYSpeed;
				GetComponent<Rigidbody2D> ().velocity = tempSpeed;
				// Each kick waits 0.05 seconds and then one more frame at the shared yield below.
				yield return new WaitForSeconds (0.05f);
			}
			yield return null;
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Center") {
			isCenter = true;
		}
		// The tutorial fire counts only after the aim has entered the center, and only while the
		// fire still has health.
		if (other.name == "Fires1" && manager.Status == "HowToPlayDescriptionMode" && IsCenter
		    && other.GetComponent<FiresScript>().Health > 0) {
			isCollideFire = true;
			other.GetComponent<FiresScript> ().IsCollideWithWater = true;
		}
		if (other.tag == "Fires" && manager.Status == "InGameMode" && other.GetComponent<FiresScript>().Health > 0) {
			isCollideFire = true;
			other.GetComponent<FiresScript> ().IsCollideWithWater = true;
		}
		if (other.tag == "HelpPerson" && manager.Status == "InGameMode") {
			manager.AudioManager.PlaySound (manager.AudioManager.ScreamClip);
			manager.UiManager.CurrCharText.text = "AAHHH!!!!";
		}
	}

	void OnTriggerStay2D (Collider2D other)
	{
		if (other.name == "Fires1" && manager.Status == "HowToPlayDescriptionMode" && IsCenter) {
			// Damage is 40 per second through deltaTime; for example, a Health of 100 lasts 2.5
			// seconds of overlap.
			other.GetComponent<FiresScript> ().Health -= 40 * Time.deltaTime;
		}
		if (other.tag == "Fires" && manager.Status == "InGameMode") {
			other.GetComponent<FiresScript> ().Health -= 40 * Time.deltaTime;
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.name == "Fires1" && manager.Status == "HowToPlayDescriptionMode" && IsCenter) {
			isCollideFire = false;
			other.GetComponent<FiresScript> ().IsCollideWithWater = false;
			// ResetTrigger clears any pending "Vibrate", so the camera does not shake again after
			// "NotVibrate".
			Camera.main.GetComponent<Animator>().ResetTrigger("Vibrate");
			Camera.main.GetComponent<Animator>().SetTrigger("NotVibrate");
		}
		if (other.tag == "Fires" && manager.Status == "InGameMode") {
			isCollideFire = false;
			other.GetComponent<FiresScript> ().IsCollideWithWater = false;
			Camera.main.GetComponent<Animator>().ResetTrigger("Vibrate");
			Camera.main.GetComponent<Animator>().SetTrigger("NotVibrate");
		}
		if (other.tag == "HelpPerson" && manager.Status == "InGameMode") {
			// Restores the person's text after the scream set on entry.
			manager.UiManager.CurrCharText.text = "Help!!!";
		}
	}
}
