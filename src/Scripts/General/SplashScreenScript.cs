using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashScreenScript : MonoBehaviour {

	public Animator BlackBox1, BlackBox2;
	public GameObject NorladorLogo, EvteViaLogo, ClockObj;

	// Use this for initialization
	void Start () {
		Camera.main.aspect = 11f/6f;
		Application.targetFrameRate = 30;
		ClockObj.SetActive (false);
		EvteViaLogo.SetActive (false);
		StartCoroutine (ShowSplashScreen ());
	}

	IEnumerator ShowSplashScreen(){
		BlackBox1.SetTrigger ("FadeOut");
		BlackBox2.SetTrigger ("FadeOut");
		yield return new WaitForSeconds (2f);

		BlackBox1.SetTrigger ("FadeIn");
		BlackBox2.SetTrigger ("FadeIn");
		yield return new WaitForSeconds (2f);
		NorladorLogo.SetActive (false);
		EvteViaLogo.SetActive (true);

		BlackBox1.SetTrigger ("FadeOut");
		BlackBox2.SetTrigger ("FadeOut");
		yield return new WaitForSeconds (2f);

		BlackBox1.SetTrigger ("FadeIn");
		BlackBox2.SetTrigger ("FadeIn");
		yield return new WaitForSeconds (0.5f);

		AsyncOperation ao = SceneManager.LoadSceneAsync ("MainMenu");
		BlackBox2.SetTrigger ("FadeOut");
		ClockObj.SetActive (true);
		while (!ao.isDone) {
			Vector3 tempRot = ClockObj.transform.FindChild ("Niddle2").localEulerAngles;
			tempRot.z = ao.progress * 360;
			ClockObj.transform.FindChild ("Niddle2").localEulerAngles = tempRot;
			yield return null;
		}
	}
}
