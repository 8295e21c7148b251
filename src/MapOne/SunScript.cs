using UnityEngine;

public class SunScript : MonoBehaviour {

	public GameObject stars;
	private bool isSunRise;
	private GameManager manager;
	private GameObject[] clouds;
	private Animator[] lightSource = new Animator[2];

	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectWithTag ("BlockAObj") && GameObject.FindGameObjectWithTag ("BlockAObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("BlockAObj").GetComponent<GameManager> ();
		}else if(GameObject.FindGameObjectWithTag ("BlockBObj") && GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<GameManager> ();
		}else if(GameObject.FindGameObjectWithTag ("BlockCObj") && GameObject.FindGameObjectWithTag ("BlockCObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("BlockCObj").GetComponent<GameManager> ();
		}else if(GameObject.FindGameObjectWithTag ("BlockDObj") && GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<GameManager> ();
		}else if(GameObject.FindGameObjectWithTag ("ApartementObj") && GameObject.FindGameObjectWithTag ("ApartementObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("ApartementObj").GetComponent<GameManager> ();
		}else if(GameObject.FindGameObjectWithTag ("SchoolHallObj") && GameObject.FindGameObjectWithTag ("SchoolHallObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("SchoolHallObj").GetComponent<GameManager> ();
		}else if(GameObject.FindGameObjectWithTag ("ClassroomObj") && GameObject.FindGameObjectWithTag ("ClassroomObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("ClassroomObj").GetComponent<GameManager> ();
		}else if(GameObject.FindGameObjectWithTag ("DormitoryObj") && GameObject.FindGameObjectWithTag ("DormitoryObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("DormitoryObj").GetComponent<GameManager> ();
		}
		clouds = GameObject.FindGameObjectsWithTag ("Cloud");
		if (GameObject.FindGameObjectWithTag ("LightSource")) {
			GameObject[] tempLightSource = GameObject.FindGameObjectsWithTag ("LightSource");
			for (int i = 0; i < lightSource.Length; i++) {
				lightSource [i] = tempLightSource [i].GetComponent<Animator> ();
			}
		}
		if(((manager.Hour * 60 + manager.Minutes) % 1440 >= 0 && (manager.Hour * 60 + manager.Minutes) % 1440 <= 340)||((manager.Hour * 60 + manager.Minutes) % 1440 >= 1080 && (manager.Hour * 60 + manager.Minutes) % 1440 <= 1440)){
			if (stars)
				stars.GetComponent<Animator> ().SetTrigger ("Down");
			if (lightSource [0]) {
				for (int i = 0; i < lightSource.Length; i++) {
					lightSource [i].SetTrigger ("On");
				}
			}
			for(int i = 0;i < clouds.Length; i++)
				clouds[i].GetComponent<Animator> ().SetTrigger ("Night");
			isSunRise = false;
		}else if(((manager.Hour * 60 + manager.Minutes) % 1440 < 0 || (manager.Hour * 60 + manager.Minutes) % 1440 > 340)&&((manager.Hour * 60 + manager.Minutes) % 1440 < 1080 || (manager.Hour * 60 + manager.Minutes) % 1440 > 1440)){
			if (stars)
				stars.GetComponent<Animator> ().SetTrigger ("Up");
			if (lightSource [0]) {
				for (int i = 0; i < lightSource.Length; i++) {
					lightSource [i].SetTrigger ("Off");
				}
			}
			for(int i = 0;i < clouds.Length; i++)
				clouds[i].GetComponent<Animator> ().SetTrigger ("Morning");
			isSunRise = true;
		}
	}

	public void SunAnim(){
		if (manager == false) {
			if(GameObject.FindGameObjectWithTag ("BlockAObj") && GameObject.FindGameObjectWithTag ("BlockAObj").GetComponent<BlockManager> ().IsActive){
				manager = GameObject.FindGameObjectWithTag ("BlockAObj").GetComponent<GameManager> ();
			}else if(GameObject.FindGameObjectWithTag ("BlockBObj") && GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<BlockManager> ().IsActive){
				manager = GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<GameManager> ();
			}else if(GameObject.FindGameObjectWithTag ("BlockCObj") && GameObject.FindGameObjectWithTag ("BlockCObj").GetComponent<BlockManager> ().IsActive){
				manager = GameObject.FindGameObjectWithTag ("BlockCObj").GetComponent<GameManager> ();
			}else if(GameObject.FindGameObjectWithTag ("BlockDObj") && GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<BlockManager> ().IsActive){
				manager = GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<GameManager> ();
			}else if(GameObject.FindGameObjectWithTag ("ApartementObj") && GameObject.FindGameObjectWithTag ("ApartementObj").GetComponent<BlockManager> ().IsActive){
				manager = GameObject.FindGameObjectWithTag ("ApartementObj").GetComponent<GameManager> ();
			}else if(GameObject.FindGameObjectWithTag ("SchoolHallObj") && GameObject.FindGameObjectWithTag ("SchoolHallObj").GetComponent<BlockManager> ().IsActive){
				manager = GameObject.FindGameObjectWithTag ("SchoolHallObj").GetComponent<GameManager> ();
			}else if(GameObject.FindGameObjectWithTag ("ClassroomObj") && GameObject.FindGameObjectWithTag ("ClassroomObj").GetComponent<BlockManager> ().IsActive){
				manager = GameObject.FindGameObjectWithTag ("ClassroomObj").GetComponent<GameManager> ();
			}else if(GameObject.FindGameObjectWithTag ("DormitoryObj") && GameObject.FindGameObjectWithTag ("DormitoryObj").GetComponent<BlockManager> ().IsActive){
				manager = GameObject.FindGameObjectWithTag ("DormitoryObj").GetComponent<GameManager> ();
			}
			clouds = GameObject.FindGameObjectsWithTag ("Cloud");
			if (GameObject.FindGameObjectWithTag ("LightSource")) {
				GameObject[] tempLightSource = GameObject.FindGameObjectsWithTag ("LightSource");
				for (int i = 0; i < lightSource.Length; i++) {
					lightSource [i] = tempLightSource [i].GetComponent<Animator> ();
				}
			}
			if(((manager.Hour * 60 + manager.Minutes) % 1440 >= 0 && (manager.Hour * 60 + manager.Minutes) % 1440 <= 340)||((manager.Hour * 60 + manager.Minutes) % 1440 >= 1080 && (manager.Hour * 60 + manager.Minutes) % 1440 <= 1440)){
				if (stars)
					stars.GetComponent<Animator> ().SetTrigger ("Down");
				if (lightSource [0]) {
					for (int i = 0; i < lightSource.Length; i++) {
						lightSource [i].SetTrigger ("On");
					}
				}
				for(int i = 0;i < clouds.Length; i++)
					clouds[i].GetComponent<Animator> ().SetTrigger ("Night");
				isSunRise = false;
			}else if(((manager.Hour * 60 + manager.Minutes) % 1440 < 0 || (manager.Hour * 60 + manager.Minutes) % 1440 > 340)&&((manager.Hour * 60 + manager.Minutes) % 1440 < 1080 || (manager.Hour * 60 + manager.Minutes) % 1440 > 1440)){
				if (stars)
					stars.GetComponent<Animator> ().SetTrigger ("Up");
				if (lightSource [0]) {
					for (int i = 0; i < lightSource.Length; i++) {
						lightSource [i].SetTrigger ("Off");
					}
				}
				for(int i = 0;i < clouds.Length; i++)
					clouds[i].GetComponent<Animator> ().SetTrigger ("Morning");
				isSunRise = true;
			}
		}
		transform.eulerAngles = Vector3.Slerp (transform.eulerAngles, new Vector3 (((manager.Hour * 60 + manager.Minutes) % 1440 - 360) * 360 / 1440, (((manager.Hour * 60 + manager.Minutes) % 1440 - 360) * 360 / 1440) / 36, (((manager.Hour * 60 + manager.Minutes) % 1440 - 360) * 360 / 1440) / 64), 4f);
		if(((manager.Hour * 60 + manager.Minutes) % 1440 >= 0 && (manager.Hour * 60 + manager.Minutes) % 1440 <= 340)||((manager.Hour * 60 + manager.Minutes) % 1440 >= 1080 && (manager.Hour * 60 + manager.Minutes) % 1440 <= 1440)){
			if (isSunRise) {
				if (stars)
					stars.GetComponent<Animator> ().SetTrigger ("Down");
				if (lightSource [0]) {
					for (int i = 0; i < lightSource.Length; i++) {
						lightSource [i].SetTrigger ("On");
					}
				}
				for (int i = 0; i < clouds.Length; i++) {
					if (clouds [i])
						clouds [i].GetComponent<Animator> ().SetTrigger ("Night");
				}
				isSunRise = false;
			}
		}else if(((manager.Hour * 60 + manager.Minutes) % 1440 < 0 || (manager.Hour * 60 + manager.Minutes) % 1440 > 340)&&((manager.Hour * 60 + manager.Minutes) % 1440 < 1080 || (manager.Hour * 60 + manager.Minutes) % 1440 > 1440)){
			if (!isSunRise) {
				if (stars)
					stars.GetComponent<Animator> ().SetTrigger ("Up");
				if (lightSource [0]) {
					for (int i = 0; i < lightSource.Length; i++) {
						lightSource [i].SetTrigger ("Off");
					}
				}
				for (int i = 0; i < clouds.Length; i++) {
					if (clouds [i])
						clouds [i].GetComponent<Animator> ().SetTrigger ("Morning");
				}
				isSunRise = true;
			}
		}
	}

}
