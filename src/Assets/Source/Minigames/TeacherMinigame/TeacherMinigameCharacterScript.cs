using UnityEngine;
using System.Collections;

/// <summary>
/// Character the manager can put to sleep. While its sleepy head is hidden it adds one point to the
/// manager's score each second of InGameMode, and clicking it while asleep wakes it.
/// </summary>
public class TeacherMinigameCharacterScript : MonoBehaviour {
    // Private property needed for enabling the scrip
    private TeacherMinigameScript         manager;        // Manager script

    // Variable that hold object
    private GameObject                    headNormal;     // Head object with eyes close and smile face
    private GameObject                    headSleepy;     // Head object with close eyes and sleeping face
    private Animator                      mouth;          // Animation of character mouth open and close

    // Main property
    private bool                          isSleep;        // The boolean that show if character is sleep or not
    private bool                          isAnim;         // The boolean that check is character doing animation or not
    private bool                          isHeadSleep;    // The boolean that check if character is close his eyes and sleeping or not

    // public method for accessing private property
    public GameObject               HeadNormal          { get{ return headNormal;    } set{ headNormal = value;    } }
    public GameObject               HeadSleepy          { get{ return headSleepy;    } set{ headSleepy = value;    } }
    public Animator                 Mouth               { get{ return mouth;         } set{ mouth = value;         } } 

    public bool                     IsSleep             { get{ return isSleep;       } set{ isSleep = value;       } } 


    // The method that will be call at start
    private void Start(){
        // Set all private properties
        manager                         = GameObject.FindGameObjectWithTag("TeacherMinigameManager").GetComponent<TeacherMinigameScript>();
        // These child names must exist under this object, or Start throws before the score
        // coroutine starts and this character never scores.
        HeadNormal                      = gameObject.transform.FindChild("CharacterHeadNormal").gameObject;
        HeadSleepy                      = gameObject.transform.FindChild("CharacterHeadSleepy").gameObject;
        Mouth                           = HeadNormal.transform.FindChild("CharacterMouth").GetComponent<Animator>();

        // Disable head sleepy at start
        HeadSleepy.SetActive(false);

        // Add score to manager until this character sleep
        StartCoroutine(addScore());
    }

    // If the character is being touch then animation will start
    private void OnMouseDown(){
        // Check which platform this project is being run
        if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64
        || Application.platform == RuntimePlatform.WSAPlayerX86  || Application.platform == RuntimePlatform.WindowsEditor){
            /* Check if this character are being click and other parameter are met it will proceed to other
               minigame status */
            if(manager.Status == "HowToPlayMode" && manager.UiManager.IsCharacterClick && manager.UiManager.SampleChar.transform.parent.name == transform.parent.name){
                // This reacts only during the tutorial step that asks for a click, and only on the
                // character under the same parent as SampleChar.
                manager.AudioManager.PlaySound(manager.AudioManager.MaleGruntClip);
                manager.UiManager.ClickCharacterButton();
            }

            // Check if it is in game it will update this character state to awake
            if(manager.Status == "InGameMode" && isHeadSleep){
                // Only a character whose sleepy head is showing can be woken. During the 5 s yawn
                // IsSleep is already true, but clicks do nothing.
                manager.AudioManager.PlaySound(manager.AudioManager.MaleGruntClip);
                // Clearing both flags lets the manager pick this character again and lets addScore
                // count for it again.
                IsSleep     = false;
                isHeadSleep = false;
                HeadNormal.SetActive(true);
                HeadSleepy.SetActive(false);
                Mouth.SetBool("IsSmile", true);
            }
        }
    }

    // The method that work same as the one above
    private void OnTouchDown(){
        // Same checks and effects as OnMouseDown, but without the platform test.
        if(manager.Status == "HowToPlayMode" && manager.UiManager.IsCharacterClick && manager.UiManager.SampleChar.transform.parent.name == transform.parent.name){
            manager.AudioManager.PlaySound(manager.AudioManager.MaleGruntClip);
            manager.UiManager.ClickCharacterButton();
        }

        if(manager.Status == "InGameMode" && isHeadSleep){
            manager.AudioManager.PlaySound(manager.AudioManager.MaleGruntClip);
            IsSleep     = false;
            isHeadSleep = false;
            HeadNormal.SetActive(true);
            HeadSleepy.SetActive(false);
            Mouth.SetBool("IsSmile", true);
        }
    }

    // The method to make this character sleep
    public IEnumerator SleepAnimation(){
        // Activate opening mouth animation
        manager.AudioManager.PlaySound(manager.AudioManager.MaleYawnClip);
        // IsSleep is set at once so the manager won't pick this character twice. Score keeps
        // counting through the 5 s yawn, until isHeadSleep turns true.
        IsSleep = true;
        isAnim  = true;
        Mouth.SetBool("IsSmile", false);

        yield return new WaitForSeconds(5);

        // Activate sleeping head
        isHeadSleep = true;
        HeadNormal.SetActive(false);
        HeadSleepy.SetActive(true);
        isAnim      = false;
    }

    // The method that will add score to manager over time if isHeadSleep is false and manager status still in InGameMode
    private IEnumerator addScore(){
        // This never ends. Outside InGameMode it idles, and it resumes counting when the game
        // returns to InGameMode, e.g. after a pause.
        while(true){

            while(manager.Status == "InGameMode"){

                if(!isHeadSleep){
                    // Interval score adding
                    int ranum = Random.Range(1,2);
                    // State is checked again after this wait, because the character may fall
                    // asleep or the game may pause while it runs.
                    yield return new WaitForSeconds(ranum);
                    // Adding score
                    if(!isHeadSleep && manager.Status == "InGameMode"){
                        manager.Score++;
                    }
                    
                }

                // Yielding every frame keeps the loop from spinning within one frame while the
                // character is asleep.
                yield return null;
            }

            yield return null;
        }
    }
}
