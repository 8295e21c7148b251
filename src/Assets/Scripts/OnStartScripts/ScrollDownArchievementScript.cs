/*
 * Scrolls this object up and down by following the first touch's world-space y movement since the
 * previous touch event, keeping its local y between MinPos and MaxPos.
 */
using UnityEngine;

public class ScrollDownArchievementScript : MonoBehaviour {
	public float MinPos;
	public float MaxPos;
	private float yPos;	

	void OnTouchDown(){
		yPos = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).y;
	}
	void OnTouchStay(){
		Vector3 temp = transform.localPosition;
		temp.y += Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).y - yPos;
		yPos = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).y;
		// For example, with MinPos 0 and MaxPos 5, a drag that would reach 6.2 stops at 5.
		if (temp.y < MinPos) {
			temp.y = MinPos;
		} else if (temp.y > MaxPos) {
			temp.y = MaxPos;
		}
		transform.localPosition = temp;
	}
}
