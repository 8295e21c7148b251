/*
 * Counts a click or touch on this object as a wrong answer: while the shared manager's status is
 * "InGameMode", it plays the manager's invalid sound and increments the manager's wrong-answer
 * count.
 */
using UnityEngine;

public class WrongClickScript : MonoBehaviour
{
    private ProgrammerMinigameManager manager;
    public int ID;
	// Use this for initialization
	void Start ()
    {
        // The manager is looked up by tag once at start, and both input handlers rely on this
        // reference.
        manager = GameObject.FindGameObjectWithTag("ProgrammerMinigameManager").GetComponent<ProgrammerMinigameManager>();
	}
    
    private void OnMouseDown()
    {
        //not mobile
        if (Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.WSAPlayerX64 ||
            Application.platform == RuntimePlatform.WSAPlayerX86 ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (manager.Status == "InGameMode")
            {
                manager.AudioManager.PlaySound(manager.AudioManager.InvalidClip);
                manager.WrongAnswer++;
            }
        }
    }

    private void OnTouchDown()
    {
        //mobile
        if (manager.Status == "InGameMode")
        {
            manager.AudioManager.PlaySound(manager.AudioManager.InvalidClip);
            manager.WrongAnswer++;
        }
    }
}
