/*
 * A touch-driven "move right" button. Start picks one BlockManager once, and every touch handler
 * then acts through it. Pressing plays a click sound and holding moves the current player right,
 * both only in game mode. Releasing returns the player to idle.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightBtnPrototypeScript : MonoBehaviour {
	
	/// <summary>
	/// Assigned only in Start, and stays unassigned if no tagged object has an active BlockManager.
	/// </summary>
	private BlockManager manager;
	
		
	
	void Start () {
		// Tags are tried in a fixed order and the first object whose BlockManager is active wins.
		// For example, if both BlockBObj and ClassroomObj are active, BlockBObj's manager is used.
		if (GameObject.FindGameObjectWithTag("BlockAObj") && GameObject.FindGameObjectWithTag("BlockAObj").GetComponent<BlockManager> ().IsActive)
						manager = GameObject.FindGameObjectWithTag("BlockAObj").GetComponent<BlockManager> ();
				else if (GameObject.FindGameObjectWithTag ("BlockBObj") && GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<BlockManager> ().IsActive)
						manager = GameObject.FindGameObjectWithTag ("BlockBObj").GetComponent<BlockManager> ();
				else if (GameObject.FindGameObjectWithTag ("BlockCObj") && GameObject.FindGameObjectWithTag ("BlockCObj").GetComponent<BlockManager> ().IsActive)		
						manager = GameObject.FindGameObjectWithTag ("BlockCObj").GetComponent<BlockManager> ();
				else if (GameObject.FindGameObjectWithTag ("BlockDObj") && GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<BlockManager> ().IsActive)		
						manager = GameObject.FindGameObjectWithTag ("BlockDObj").GetComponent<BlockManager> ();
				else if (GameObject.FindGameObjectWithTag("ApartementObj") && 
						GameObject.FindGameObjectWithTag("ApartementObj").GetComponent<BlockManager>().IsActive) 
						manager = GameObject.FindGameObjectWithTag("ApartementObj").GetComponent<BlockManager>();
				else if (GameObject.FindGameObjectWithTag("SchoolHallObj") && 
						GameObject.FindGameObjectWithTag("SchoolHallObj").GetComponent<BlockManager>().IsActive) 
						manager = GameObject.FindGameObjectWithTag("SchoolHallObj").GetComponent<BlockManager>();
				else if (GameObject.FindGameObjectWithTag("ClassroomObj") && 
						GameObject.FindGameObjectWithTag("ClassroomObj").GetComponent<BlockManager>().IsActive) 
						manager = GameObject.FindGameObjectWithTag("ClassroomObj").GetComponent<BlockManager>();
				else if (GameObject.FindGameObjectWithTag("DormitoryObj") && 
						GameObject.FindGameObjectWithTag("DormitoryObj").GetComponent<BlockManager>().IsActive) 
						manager = GameObject.FindGameObjectWithTag("DormitoryObj").GetComponent<BlockManager>();				
			
	}

	//mobile only
	void OnTouchDown(){
				
		
		// Status is matched as the exact string "InGameMode", so any other mode skips the sound.
		if ( manager.IsActive && manager.GetComponent<GameManager>().Status=="InGameMode")
		{
			manager.GetComponent<GameManager>().AudioManager.PlaySound(manager.GetComponent<GameManager>().AudioManager.ButtonClip);
		}
		
	}
	
	void OnTouchStay(){
		
		if ( manager.IsActive && manager.GetComponent<GameManager>().Status=="InGameMode")
			{
				// Runs on each touch-stay call, so the player keeps stepping right for as long as
				// the button is held.
				manager.CurrPlayer.GetComponent<PlayerPrototypeScript>().MoveRight();
			}	
		
	}
	
	void OnTouchUp(){
		
		// There is no game-mode check here, so the player still returns to idle if the mode
		// changed while the button was held.
		if ( manager.IsActive)
			{
				manager.CurrPlayer.GetComponent<PlayerPrototypeScript>().IdlePosition();
			}	
	}
	
	
	
}
