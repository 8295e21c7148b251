/*
 * In the active apartment scene, hides the object, arrow and collider of each skill item whose
 * UnlockItemSkill entry reads "lock". The three arrays are indexed in step with UnlockItemSkill.
 */
using UnityEngine;

public class ApartementItemScript : MonoBehaviour {
	GameManager manager;
	public GameObject[] ItemSkillObj;
	public GameObject[] ItemSkillArrow; 
	public GameObject[] ItemSkillCollider;


	void Start () {
		if (GameObject.FindGameObjectWithTag ("ApartementObj")&&GameObject.FindGameObjectWithTag ("ApartementObj").GetComponent<BlockManager> ().IsActive) {
			manager = GameObject.FindGameObjectWithTag ("ApartementObj").GetComponent<GameManager> ();
			for (int i = 0; i < manager.UnlockItemSkill.Length; i++) {
				if (manager.UnlockItemSkill [i] == "lock") {
					ItemSkillObj [i].SetActive (false);
					ItemSkillArrow[i].SetActive (false);
					ItemSkillCollider [i].SetActive (false);
				}
			}

		}
	}
}
