using UnityEngine;

public class SkipPrologScript : MonoBehaviour {
	private BlockManager manager;
	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectWithTag ("DormitoryObj") && GameObject.FindGameObjectWithTag ("DormitoryObj").GetComponent<BlockManager> ().IsActive){
			manager = GameObject.FindGameObjectWithTag ("DormitoryObj").GetComponent<BlockManager> ();
		}
	}

	void OnMouseDown () {
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64 || Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WindowsEditor) {
			this.GetComponent<BoxCollider> ().enabled = false;
			manager.UiManager.Story.SkipStartDialog ();
		}
	}

	void OnTouchDown () {
		this.GetComponent<BoxCollider> ().enabled = false;
		manager.UiManager.Story.SkipStartDialog ();
	}

}
