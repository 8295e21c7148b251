/*
 * Moves the player left and right inside a block and shows or hides the enter button as the player
 * meets doors, the bed, skill items, friends and the shop. Walking comes from MoveLeft and
 * MoveRight, or, on Windows builds and in the editor, from the A and D keys read in FixedUpdate,
 * which also colours the on-screen buttons. The BlockManager on the parent, found in Start,
 * supplies the active flag, the game status and the UI objects. The player must therefore be a
 * child of that manager's object.
 */
using UnityEngine;

public class PlayerPrototypeScript : MonoBehaviour {

    private BlockManager manager;

    /// <summary>
    /// Units per second; with the default 0.02 s fixed step, one call moves 1.5 x 0.02 = 0.03
    /// units.
    /// </summary>
    public float Speed = 1.5f;

    /// <summary>
    /// True while the last fixed step walked by key, so letting go goes idle and resets the colours
    /// once rather than on every step.
    /// </summary>
    private bool isKeyWalk = false;

    void Start()
    {
        manager = transform.parent.GetComponent<BlockManager>();
    }

    public void MoveLeft()
    {
        Walk(-1f, 0f);
    }

    public void MoveRight()
    {
        // Right is +1 with the model turned 180 degrees about y; left keeps 0.
        Walk(1f, 180f);
    }

    void Walk(float direction, float yRot)
    {
        // The Euler angles are copied, changed and written back, because Vector3 is a struct and
        // its y can't be set through the property in place.
        Vector3 tempRot = transform.localEulerAngles;
        tempRot.y = yRot;
        transform.localEulerAngles = tempRot;

        // The move is in the parent's space and scaled by the frame time; called from FixedUpdate,
        // that time is the fixed step.
        transform.localPosition = transform.localPosition + new Vector3(direction * Speed * Time.deltaTime, 0f, 0f);
        GetComponent<Animator>().SetBool("Walk", true);
    }

    public void IdlePosition()
    {
        GetComponent<Animator>().SetBool("Walk", false);
    }

    void FixedUpdate()
    {
        // keyboard walk on the windows build
        if (Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.WSAPlayerX64 ||
            Application.platform == RuntimePlatform.WSAPlayerX86 ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
            // A and D count only while the block is active and the status is InGameMode; under any
            // other status the key walk stops.
            if (manager.IsActive && manager.GetComponent<GameManager>().Status == "InGameMode" && (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D)))
            {
                // With both keys held, A wins.
                if (Input.GetKey(KeyCode.A))
                {
                    MoveLeft();
                    manager.UiManager.LeftBtn.color = manager.UiManager.PressedBtnColor;
                    manager.UiManager.RightBtn.color = manager.UiManager.NormalBtnColor;
                }
                else
                {
                    MoveRight();
                    manager.UiManager.RightBtn.color = manager.UiManager.PressedBtnColor;
                    manager.UiManager.LeftBtn.color = manager.UiManager.NormalBtnColor;
                }
                isKeyWalk = true;
            }
            else if (isKeyWalk)
            {
                IdlePosition();
                manager.UiManager.LeftBtn.color = manager.UiManager.NormalBtnColor;
                manager.UiManager.RightBtn.color = manager.UiManager.NormalBtnColor;
                isKeyWalk = false;
            }
        }
    }

    // the doors, the bed, the skill items, the friends and the shop show the enter button
    void OnTriggerEnter(Collider other)
    {
        EnterButtonScript enterButton = manager.UiManager.EnterButton.GetComponent<EnterButtonScript>();

        if (other.tag == "Door")
        {
            enterButton.GoTo(other.name);
        }
        else if (other.tag == "Bed")
        {
            enterButton.WantSleep();
        }
        else if (other.tag == "SkillItem")
        {
            enterButton.UseSkillItem(other.name);
        }
        else if (other.tag == "Friend")
        {
            enterButton.Talk(other.name);
        }
        else if (other.tag == "Shop")
        {
            enterButton.OpenShop();
        }
        else
        {
            // Any other tag returns here, so the enter button is left as it was.
            return;
        }
        // The button is shown only after EnterButtonScript has been told what it leads to.
        manager.UiManager.EnterButton.SetActive(true);
    }

    void OnTriggerExit(Collider other)
    {
        EnterButtonScript enterButton = manager.UiManager.EnterButton.GetComponent<EnterButtonScript>();

        if (other.tag == "Door")
        {
            enterButton.CancelGoTo();
        }
        else if (other.tag == "Bed")
        {
            enterButton.DontWantSleep();
        }
        else if (other.tag == "SkillItem")
        {
            enterButton.CancelUseSkillItem();
        }
        else if (other.tag == "Friend")
        {
            enterButton.CancelTalk();
        }
        else if (other.tag == "Shop")
        {
            enterButton.CancelShop();
        }
        else
        {
            return;
        }
        // Leaving any of the five tagged colliders hides the button after its matching cancel
        // call.
        manager.UiManager.EnterButton.SetActive(false);
    }
}
