using UnityEngine;

public class DialogBgScript : MonoBehaviour {
	private BlockManager manager;
	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectWithTag ("SchoolHallObj") && GameObject.FindGameObjectWithTag ("SchoolHallObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("SchoolHallObj").GetComponent<BlockManager> ();
		}else if(GameObject.FindGameObjectWithTag ("ClassroomObj") && GameObject.FindGameObjectWithTag ("ClassroomObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("ClassroomObj").GetComponent<BlockManager> ();
		}else if(GameObject.FindGameObjectWithTag ("DormitoryObj") && GameObject.FindGameObjectWithTag ("DormitoryObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("DormitoryObj").GetComponent<BlockManager> ();
		}
	}

	void OnMouseDown () {
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64 || Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WindowsEditor) {
			manager.UiManager.Story.ClickNext ();
		}
	}

	void OnTouchDown () {
		manager.UiManager.Story.ClickNext ();
	}

}
