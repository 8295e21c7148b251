/*
 * Runs the on-screen UI for whichever game block (area scene) is active. Start finds that block's
 * GameManager, and later methods read and write its Status mode string, money, date and audio
 * through it. Most flows share one pattern: a public click handler checks and clears the
 * isBtnEnable gate and starts a coroutine. That coroutine sets manager.Status, plays Animator
 * triggers with fixed waits, then sets Status back to "InGameMode" and reopens the gate. One frame
 * after Start, ValidateTutorial either starts a day-specific story scene through StoryScript or
 * plays the normal fade-in. Text boxes are filled one character per wait to give a typing effect.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// MonoBehaviour whose public fields are assigned in the Unity inspector; only the private manager
/// field is resolved at runtime, in Start, and nearly every method dereferences it.
/// </summary>
public class BlockUIManagerScript : MonoBehaviour {
	/// <summary>
	/// GameManager on the active block object, chosen in Start; shared mode state (Status), money,
	/// date, saving and audio are all reached through it.
	/// </summary>
	private GameManager manager;

    /// <summary>
    /// Hidden in Start; its EnterButtonScript gate is set back to true when the skill bubble and
    /// the shop close.
    /// </summary>
    public GameObject EnterButton;
	public Text UiMoney;
	/// <summary>
	/// Screen fade animator shared by most flows: FadeIn/FadeOut cover and uncover the screen
	/// fully, while the Half* triggers dim it behind the settings, quit and game-over panels.
	/// </summary>
	public Animator BlackBox;
	public Animator SettingUI;
	public Slider SliderMusic;
	public Slider SliderSound;
	/// <summary>
	/// Gate against double clicks and overlapping flows: handlers act only while it is true, clear
	/// it at once, and the coroutine they start sets it back to true when its sequence ends.
	/// </summary>
	private bool isBtnEnable;

	//For Reminder UI
	public Text TxtGreeting;
	public Animator QuestionReminderUI;
	public Animator ReminderUI;
    public GameObject NextBtnReminder1;
    public GameObject NextBtnReminder2;
	public GameObject NextBtnReminder3;
	public GameObject NextBtnReminder4;
	public GameObject NextBtnReminder5;
	public GameObject NextBtnReminder6;
	public Text TxtReminder;
	/// <summary>
	/// Six reminder pages built by Reminder; ReminderFirstTime1 to ReminderFirstTime6 read indices
	/// 0 to 5, so Reminder must run before the Yes button is clicked.
	/// </summary>
	private string[] descriptionTxtReminder;

	//For Quit UI
	public Animator QuitUI;

	//For Late Work UI
	public Text OverSleepReminderTxt;
	/// <summary>
	/// Set while PlaySoundSetting is waiting, so further slider changes in that time do not each
	/// play another click.
	/// </summary>
	private bool isSoundSettingPlay;

	//For Late Work UI
	public Animator OverWorkBg;
	public Animator OverWorkText;
	//For Change Day UI
	public Animator GameOverUI;

    //For Loading UI
    public GameObject LoadingUI;
    public Slider LoadingBar;

    //For Mobile
    public Image LeftBtn;
    public Image RightBtn;
	/// <summary>
	/// Captured in Start only on Windows platforms and the Windows editor, from LeftBtn's Button
	/// color block but with the alpha of LeftBtn's image.
	/// </summary>
	private Color normalBtnColor;
    private Color pressedBtnColor;

    //For Use Skill bubble chat
    public GameObject BubbleChat;
    /// <summary>
    /// Icons inside BubbleChat; WaitForShowBubble activates only the one whose object name equals
    /// the skill item string followed by "Sprite".
    /// </summary>
    public GameObject[] SkillItemNotif;

	//For Phone
	private bool isPhoneMode;

    //For Shop
    public GameObject ShopObj;
    public GameObject ShopMainContent;
    public GameObject ShopItemContent;
    public Animator FadeShopBg;
    public Text TxtShopKeeper;
    public Text TxtShopMoney;
    /// <summary>
    /// Cancellation flag for the shopkeeper typing loops: each new line sets it false and waits 0.1
    /// s, so any running loop (one step every 0.04 s) sees false and stops, then sets it true for
    /// itself.
    /// </summary>
    private bool isShopKeeperDialog;
    /// <summary>
    /// Sold markers for the shop items, indexed like manager.UnlockItemSkill; each marker's parent
    /// carries the buy Button that is disabled once the item is owned.
    /// </summary>
    public GameObject[] SoldItemSkill = new GameObject[8];
    public GameObject MoneyTaken;
    public Animator NotEnoughMoneyText;
    public Animator NotEnoughMoneyBg;

	//For Tutoritals
	public StoryScript Story;
    /// <summary>
    /// Player local position captured just before a story scene moves the player; classroom scenes
    /// store it with x set to 0.
    /// </summary>
    private Vector3 tempPlayerPosition;

    //General
    private float textSpeed = 0.01f;

	//Property
	public bool IsBtnEnable
	{
		get
		{
			return isBtnEnable;
		}
		set
		{
			isBtnEnable = value;
		}
	}
		
	/// <summary>
	/// Normal arrow color with the image's alpha; only assigned on Windows platforms in Start.
	/// </summary>
	public Color NormalBtnColor
	{
		get 
		{
			return normalBtnColor;
		}
		set
		{
			normalBtnColor = value;
		}
	}

    /// <summary>
    /// Pressed arrow color with the image's alpha; only assigned on Windows platforms in Start.
    /// </summary>
    public Color PressedBtnColor
	{
		get 
		{
            return pressedBtnColor;
		}
		set
		{
            pressedBtnColor = value;
		}
	}

    /// <summary>
    /// Marks that the quit menu was opened from the phone; read and reset by WaitForCloseQuitMenu.
    /// </summary>
    public bool IsPhoneMode
	{
		get 
		{
            return isPhoneMode;
		}
		set
		{
            isPhoneMode = value;
		}
	}

	/// <summary>
	/// Position saved by ValidateTutorial before the player is moved for a story scene.
	/// </summary>
	public Vector3 TempPlayerPosition
    {
        get
        {
            return tempPlayerPosition;
        }
        set
        {
            tempPlayerPosition = value;
        }
    }
		
	/// <summary>
	/// Hides the enter button and bubble, picks the manager, prepares the shop and arrow buttons,
	/// then defers the tutorial check by one frame.
	/// </summary>
	void Start () {
        EnterButton.SetActive(false);

        if(BubbleChat) {
			BubbleChat.SetActive(false);
        }

        // Tags are checked in a fixed order and the first whose BlockManager reports IsActive
        // wins; several blocks can be loaded together (WaitForOverSleep loads the apartment
        // additively), so finding a tag alone does not identify the current block. If none
        // matches, manager stays null.
        if (GameObject.FindGameObjectWithTag("BlockAObj") && GameObject.FindGameObjectWithTag("BlockAObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("BlockAObj").GetComponent<GameManager>();
        }
        else if (GameObject.FindGameObjectWithTag("BlockBObj") && GameObject.FindGameObjectWithTag("BlockBObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("BlockBObj").GetComponent<GameManager>();
        }
        else if (GameObject.FindGameObjectWithTag("BlockCObj") && GameObject.FindGameObjectWithTag("BlockCObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("BlockCObj").GetComponent<GameManager>();
        }
        else if (GameObject.FindGameObjectWithTag("BlockDObj") && GameObject.FindGameObjectWithTag("BlockDObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("BlockDObj").GetComponent<GameManager>();
        }
        else if (GameObject.FindGameObjectWithTag("ApartementObj") && GameObject.FindGameObjectWithTag("ApartementObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("ApartementObj").GetComponent<GameManager>();
        }
        else if (GameObject.FindGameObjectWithTag("SchoolHallObj") && GameObject.FindGameObjectWithTag("SchoolHallObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("SchoolHallObj").GetComponent<GameManager>();
        }
        else if (GameObject.FindGameObjectWithTag("ClassroomObj") && GameObject.FindGameObjectWithTag("ClassroomObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("ClassroomObj").GetComponent<GameManager>();
        }
        else if (GameObject.FindGameObjectWithTag("DormitoryObj") && GameObject.FindGameObjectWithTag("DormitoryObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("DormitoryObj").GetComponent<GameManager>();
        }

        // The loading panel starts hidden.
        LoadingUI.SetActive(false);

        //For Shop
        if (ShopObj)
        {
            ShopItemContent.SetActive(false);
            ShopObj.SetActive(false);

            // Restores the shop from the saved unlock state: a "lock" entry hides the sold marker
            // so the item stays buyable, while any other value keeps the marker and disables its
            // Button. SoldItemSkill needs at least as many entries as manager.UnlockItemSkill.
            for (int j = 0; j < manager.UnlockItemSkill.Length; j++)
            {
				if (manager.UnlockItemSkill [j] == "lock") {
					SoldItemSkill [j].SetActive (false);
				} else {
					SoldItemSkill [j].transform.parent.GetComponent<Button> ().interactable = false;
				}
            }
        }

        // On Windows players, Windows Store builds and the Windows editor, the arrow colors are
        // captured with the image's own alpha; e.g. a pressed color (0.8, 0.8, 0.8, 1) with image
        // alpha 0.5 becomes (0.8, 0.8, 0.8, 0.5). Other platforms hide the first child of each
        // arrow instead.
        if (Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.WSAPlayerX64 ||
			Application.platform == RuntimePlatform.WSAPlayerX86 ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
            //For Normal Color Button
            NormalBtnColor = LeftBtn.GetComponent<Button>().colors.normalColor;
            // Color is a struct returned by value, so the alpha is changed on a local copy and the
            // copy is assigned back.
            Color tempColor = NormalBtnColor;
			tempColor.a = LeftBtn.color.a;
            NormalBtnColor = tempColor;

            //For Pressed Color Button
            PressedBtnColor = LeftBtn.GetComponent<Button>().colors.pressedColor;
            tempColor = PressedBtnColor;
            tempColor.a = LeftBtn.color.a;
            PressedBtnColor = tempColor;
        }
        else
        {
            LeftBtn.transform.GetChild(0).gameObject.SetActive(false);
            RightBtn.transform.GetChild(0).gameObject.SetActive(false);
        }

		// WaitForEndOfFrame resumes after every Start in this frame has run, so the manager's
		// Date, StoryScene and GameCondition are set when ValidateTutorial reads them.
		StartCoroutine(WaitForValidateTutorial());
    }

    IEnumerator WaitForValidateTutorial()
    {
        yield return new WaitForEndOfFrame();
        ValidateTutorial();
    }

	/// <summary>
	/// Picks the block's opening. For a "Student" on dates 1 to 5 with StoryScene 0, the Dormitory
	/// and Classroom blocks enter StoryMode and start the matching StoryScript scene; any other
	/// case plays FirstTimeAnimation. A second, separate check then lays out side stories when
	/// StoryScene is 1.
	/// </summary>
	public void ValidateTutorial()
	{
		if (manager.GameCondition == "Student" && manager.Date == 1 && manager.name == "Dormitory" && manager.StoryScene == 0)
		{
			manager.Status = "StoryMode";
            Story.ShowStartDialog();
		}
		else if (manager.GameCondition == "Student" && manager.Date == 1 && manager.name == "Classroom" && manager.StoryScene == 0)
		{
			manager.Status = "StoryMode";
            // Classroom scenes put the three friends at fixed local x/z spots facing y=0 and show
            // the teacher.
            ChangeCharacterPosition(Story.Friend[0], -0.107f, -0.669f, true);
			ChangeCharacterPosition(Story.Friend[1], 0.429f, -0.640f, true);
			ChangeCharacterPosition(Story.Friend[2], -0.110f, -1.361f, true);

			ChangeCharacterRotation(Story.Friend[0], 0f);
			ChangeCharacterRotation(Story.Friend[1], 0f);
			ChangeCharacterRotation(Story.Friend[2], 0f);
            Story.Teacher.SetActive(true);

            // Saved before the player is moved, with x forced to 0.
            tempPlayerPosition = manager.GetComponent<BlockManager>().BoyObj.transform.localPosition;
            tempPlayerPosition.x = 0f;

            // Both player models get the same seat and rotation.
            ChangeCharacterPosition(manager.GetComponent<BlockManager>().BoyObj, 0.460f, -1.352f, false);
            ChangeCharacterPosition(manager.GetComponent<BlockManager>().GirlObj, 0.460f, -1.352f, false);

            ChangeCharacterRotation(manager.GetComponent<BlockManager>().BoyObj, 0f);
            ChangeCharacterRotation(manager.GetComponent<BlockManager>().GirlObj, 0f);

            StartCoroutine(Story.ShowDay1Scene2());
		}
		else if (manager.GameCondition == "Student" && manager.Date == 2 && manager.name == "Dormitory" && manager.StoryScene == 0)
		{
			manager.Status = "StoryMode";

            tempPlayerPosition = manager.GetComponent<BlockManager>().BoyObj.transform.localPosition;

            // Dormitory scenes keep the player's current z, set x to 0 and turn both models to
            // y=90.
            ChangeCharacterPosition(manager.GetComponent<BlockManager>().BoyObj, 0f, tempPlayerPosition.z, false);
            ChangeCharacterPosition(manager.GetComponent<BlockManager>().GirlObj, 0f, tempPlayerPosition.z, false);

            ChangeCharacterRotation(manager.GetComponent<BlockManager>().BoyObj, 90f);
            ChangeCharacterRotation(manager.GetComponent<BlockManager>().GirlObj, 90f);

			StartCoroutine(Story.ShowDay2Scene1());
		}
		else if (manager.GameCondition == "Student" && manager.Date == 2 && manager.name == "Classroom" && manager.StoryScene == 0)
		{
			manager.Status = "StoryMode";
			ChangeCharacterPosition(Story.Friend[0], -0.107f, -0.669f, true);
			ChangeCharacterPosition(Story.Friend[1], 0.429f, -0.640f, true);
			ChangeCharacterPosition(Story.Friend[2], -0.110f, -1.361f, true);

			ChangeCharacterRotation(Story.Friend[0], 0f);
			ChangeCharacterRotation(Story.Friend[1], 0f);
			ChangeCharacterRotation(Story.Friend[2], 0f);
            Story.Teacher.SetActive(true);

			tempPlayerPosition = manager.GetComponent<BlockManager>().BoyObj.transform.localPosition;
			tempPlayerPosition.x = 0f;

			ChangeCharacterPosition(manager.GetComponent<BlockManager>().BoyObj, 0.460f, -1.352f, false);
			ChangeCharacterPosition(manager.GetComponent<BlockManager>().GirlObj, 0.460f, -1.352f, false);

			ChangeCharacterRotation(manager.GetComponent<BlockManager>().BoyObj, 0f);
			ChangeCharacterRotation(manager.GetComponent<BlockManager>().GirlObj, 0f);
                
			StartCoroutine(Story.ShowDay2Scene2());
		}
		else if (manager.GameCondition == "Student" && manager.Date == 3 && manager.name == "Dormitory" && manager.StoryScene == 0)
		{
			manager.Status = "StoryMode";

			tempPlayerPosition = manager.GetComponent<BlockManager>().BoyObj.transform.localPosition;

			ChangeCharacterPosition(manager.GetComponent<BlockManager>().BoyObj, 0f, tempPlayerPosition.z, false);
			ChangeCharacterPosition(manager.GetComponent<BlockManager>().GirlObj, 0f, tempPlayerPosition.z, false);

			ChangeCharacterRotation(manager.GetComponent<BlockManager>().BoyObj, 90f);
			ChangeCharacterRotation(manager.GetComponent<BlockManager>().GirlObj, 90f);

			// Unlike the other scenes, the day 3 dormitory story is a plain method call rather
			// than a started coroutine.
			Story.ShowDay3PreStory();
		}
		else if (manager.GameCondition == "Student" && manager.Date == 3 && manager.name == "Classroom" && manager.StoryScene == 0)
		{
			manager.Status = "StoryMode";
			ChangeCharacterPosition(Story.Friend[0], -0.107f, -0.669f, true);
			ChangeCharacterPosition(Story.Friend[1], 0.429f, -0.640f, true);
			ChangeCharacterPosition(Story.Friend[2], -0.110f, -1.361f, true);

			ChangeCharacterRotation(Story.Friend[0], 0f);
			ChangeCharacterRotation(Story.Friend[1], 0f);
			ChangeCharacterRotation(Story.Friend[2], 0f);
            Story.Teacher.SetActive(true);

			tempPlayerPosition = manager.GetComponent<BlockManager>().BoyObj.transform.localPosition;
			tempPlayerPosition.x = 0f;

			ChangeCharacterPosition(manager.GetComponent<BlockManager>().BoyObj, 0.460f, -1.352f, false);
			ChangeCharacterPosition(manager.GetComponent<BlockManager>().GirlObj, 0.460f, -1.352f, false);

			ChangeCharacterRotation(manager.GetComponent<BlockManager>().BoyObj, 0f);
			ChangeCharacterRotation(manager.GetComponent<BlockManager>().GirlObj, 0f);

			StartCoroutine(Story.ShowDay3Scene1());
		}
		else if (manager.GameCondition == "Student" && manager.Date == 4 && manager.name == "Dormitory" && manager.StoryScene == 0)
		{
			manager.Status = "StoryMode";

			tempPlayerPosition = manager.GetComponent<BlockManager>().BoyObj.transform.localPosition;

			ChangeCharacterPosition(manager.GetComponent<BlockManager>().BoyObj, 0f, tempPlayerPosition.z, false);
			ChangeCharacterPosition(manager.GetComponent<BlockManager>().GirlObj, 0f, tempPlayerPosition.z, false);

			ChangeCharacterRotation(manager.GetComponent<BlockManager>().BoyObj, 90f);
			ChangeCharacterRotation(manager.GetComponent<BlockManager>().GirlObj, 90f);

			StartCoroutine(Story.ShowDay4Scene1());
		}
		else if (manager.GameCondition == "Student" && manager.Date == 4 && manager.name == "Classroom" && manager.StoryScene == 0)
		{
			manager.Status = "StoryMode";
			ChangeCharacterPosition(Story.Friend[0], -0.107f, -0.669f, true);
			ChangeCharacterPosition(Story.Friend[1], 0.429f, -0.640f, true);
			ChangeCharacterPosition(Story.Friend[2], -0.110f, -1.361f, true);

			ChangeCharacterRotation(Story.Friend[0], 0f);
			ChangeCharacterRotation(Story.Friend[1], 0f);
			ChangeCharacterRotation(Story.Friend[2], 0f);
            Story.Teacher.SetActive(true);

			tempPlayerPosition = manager.GetComponent<BlockManager>().BoyObj.transform.localPosition;
			tempPlayerPosition.x = 0f;

			ChangeCharacterPosition(manager.GetComponent<BlockManager>().BoyObj, 0.460f, -1.352f, false);
			ChangeCharacterPosition(manager.GetComponent<BlockManager>().GirlObj, 0.460f, -1.352f, false);

			ChangeCharacterRotation(manager.GetComponent<BlockManager>().BoyObj, 0f);
			ChangeCharacterRotation(manager.GetComponent<BlockManager>().GirlObj, 0f);

			StartCoroutine(Story.ShowDay4Scene2());
		}
		else if (manager.GameCondition == "Student" && manager.Date == 5 && manager.name == "Dormitory" && manager.StoryScene == 0)
		{
			manager.Status = "StoryMode";

			tempPlayerPosition = manager.GetComponent<BlockManager>().BoyObj.transform.localPosition;

			ChangeCharacterPosition(manager.GetComponent<BlockManager>().BoyObj, 0f, tempPlayerPosition.z, false);
			ChangeCharacterPosition(manager.GetComponent<BlockManager>().GirlObj, 0f, tempPlayerPosition.z, false);

			ChangeCharacterRotation(manager.GetComponent<BlockManager>().BoyObj, 90f);
			ChangeCharacterRotation(manager.GetComponent<BlockManager>().GirlObj, 90f);

			StartCoroutine(Story.ShowDay5Scene1());
		}
		else if (manager.GameCondition == "Student" && manager.Date == 5 && manager.name == "Classroom" && manager.StoryScene == 0)
		{
			manager.Status = "StoryMode";
			ChangeCharacterPosition(Story.Friend[0], -0.107f, -0.669f, true);
			ChangeCharacterPosition(Story.Friend[1], 0.429f, -0.640f, true);
			ChangeCharacterPosition(Story.Friend[2], -0.110f, -1.361f, true);

			ChangeCharacterRotation(Story.Friend[0], 0f);
			ChangeCharacterRotation(Story.Friend[1], 0f);
			ChangeCharacterRotation(Story.Friend[2], 0f);
            Story.Teacher.SetActive(true);

			tempPlayerPosition = manager.GetComponent<BlockManager>().BoyObj.transform.localPosition;
			tempPlayerPosition.x = 0f;

			ChangeCharacterPosition(manager.GetComponent<BlockManager>().BoyObj, 0.460f, -1.352f, false);
			ChangeCharacterPosition(manager.GetComponent<BlockManager>().GirlObj, 0.460f, -1.352f, false);

			ChangeCharacterRotation(manager.GetComponent<BlockManager>().BoyObj, 0f);
			ChangeCharacterRotation(manager.GetComponent<BlockManager>().GirlObj, 0f);

			StartCoroutine(Story.ShowDay5Scene2());
		}
		else
		{
            // Any block, date or condition without a story scene, including any StoryScene other
            // than 0, gets the normal fade-in.
            StartCoroutine(FirstTimeAnimation());
		}

		// Side-story layout after the main scene: all friends are hidden first, then each group
		// whose DoneSideStory flag is still 0 is placed and gets its collider and arrow enabled.
		// Flags 0 and 1 belong to the classroom, 2 and 3 to the school hall, and Friend[1] and
		// Friend[2] always share one flag and one collider/arrow pair.
		if (manager.GameCondition == "Student" && manager.name == "Classroom" && manager.StoryScene == 1)
		{
            for (int i = 0; i < Story.Friend.Length; i++)
            {
                Story.Friend[i].SetActive(false);
            }

			if (manager.GetComponent<GameManager>().DoneSideStory[0] == 0)
                {
				ChangeCharacterPosition(Story.Friend[0], 0.518f, -0.526f, true);

				ChangeCharacterRotation(Story.Friend[0], 73.6148f);

                Story.FriendCollider[0].gameObject.SetActive(true);
					Story.FriendArrow[0].gameObject.SetActive(true);
			}

			if (manager.GetComponent<GameManager>().DoneSideStory[1] == 0)
                {
					ChangeCharacterPosition(Story.Friend[1], -0.647f, -0.561f, true);
					ChangeCharacterPosition(Story.Friend[2], -0.861f, -0.582f, true);
							
					ChangeCharacterRotation(Story.Friend[1], 66.0782f);
					ChangeCharacterRotation(Story.Friend[2], 122.7505f);

                Story.FriendCollider[1].gameObject.SetActive(true);
					Story.FriendArrow[1].gameObject.SetActive(true);
			}
		}
        else if (manager.GameCondition == "Student" && manager.name == "SchoolHall" && manager.StoryScene == 1)
        {
			for (int i = 0; i < Story.Friend.Length; i++)
			{
				Story.Friend[i].SetActive(false);
			}

			if (manager.GetComponent<GameManager>().DoneSideStory[2] == 0)
			{
				ChangeCharacterPosition(Story.Friend[0], -1.584f, -0.665f, true);

				ChangeCharacterRotation(Story.Friend[0], 81.3071f);

				Story.FriendCollider[0].gameObject.SetActive(true);
				Story.FriendArrow[0].gameObject.SetActive(true);
			}

			if (manager.GetComponent<GameManager>().DoneSideStory[3] == 0)
			{
				ChangeCharacterPosition(Story.Friend[1], 1.966f, -0.785f, true);
				ChangeCharacterPosition(Story.Friend[2], 1.673f, -0.785f, true);

				ChangeCharacterRotation(Story.Friend[1], 68.7512f);
				ChangeCharacterRotation(Story.Friend[2], 110.1257f);

				Story.FriendCollider[1].gameObject.SetActive(true);
				Story.FriendArrow[1].gameObject.SetActive(true);
			}
        }
	}

    /// <summary>
    /// Sets local x and z and keeps y. The object is activated only when isActive is true and it is
    /// inactive in the hierarchy; it is never deactivated, so false just leaves its active state
    /// alone.
    /// </summary>
    private void ChangeCharacterPosition(GameObject template, float xPos, float zPos, bool isActive)
    {
		if (!template.activeInHierarchy && isActive)
		{
            template.SetActive(true);
		}

        Vector3 tempPos = template.transform.localPosition;
        tempPos.x = xPos;
        tempPos.z = zPos;
        template.transform.localPosition = tempPos;
    }

    /// <summary>
    /// Sets only the local Y Euler angle; the X and Z angles are kept.
    /// </summary>
    private void ChangeCharacterRotation(GameObject template, float yRot)
    {
        Vector3 tempPos = template.transform.localEulerAngles;
        tempPos.y = yRot;
        template.transform.localEulerAngles = tempPos;
    }

	///------------------------------------------------------------------------//
	/// Reminder for the first time when player enter the game
	///------------------------------------------------------------------------//

	public void Reminder()
	{
		// Six pages: the first includes manager.PlayerName, and the fifth states the rest charge
		// of 80.
		string[] tempString = {
            "Hello " + manager.PlayerName + "\nWelcome to Dream Life",
			"In Dream Life you can explore to many place and try a lot of jobs that offer",
			"You can only work once in one day, cause your body need to rest",
            "You can rest at your bed at this apartment",
            "But remember, each time you rest, you need to pay tax to live in this apartment\nYour money will be cut for " + 80 + " Dc.",
		    "Enjoy your day while you at Dream Life town (^-^)"
		};
		descriptionTxtReminder = tempString;

		// All Next buttons start hidden; each page coroutine reveals only the button for its own
		// page.
		NextBtnReminder1.SetActive(false);
		NextBtnReminder2.SetActive(false);
		NextBtnReminder3.SetActive(false);
		NextBtnReminder4.SetActive(false);
	    NextBtnReminder5.SetActive(false);
		NextBtnReminder6.SetActive(false);

		// ReminderMode holds play while the question panel asks whether to read the guide.
		manager.Status = "ReminderMode";
		QuestionReminderUI.SetTrigger("Show");
		isBtnEnable = true;
	}

	/// <summary>
	/// Yes starts the page chain. Each page coroutine types its text, then reveals its Next button
	/// and reopens the gate, and that button's handler starts the next page.
	/// </summary>
	public void ClickYesReminderAnim()
	{
		if (isBtnEnable)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			isBtnEnable = false;
			StartCoroutine(ReminderFirstTime1());
		}
	}

	/// <summary>
	/// No skips the pages and goes straight back to play.
	/// </summary>
	public void ClickNoReminderAnim()
	{
		if (isBtnEnable)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			isBtnEnable = false;
			StartCoroutine(PreGameAnim());
		}
	}

	/// <summary>
	/// Hides the question panel and gives control back after its 1 s animation.
	/// </summary>
	IEnumerator PreGameAnim()
	{
		QuestionReminderUI.SetTrigger("Hide");
		yield return new WaitForSeconds(1f);

		isBtnEnable = true;
		manager.Status = "InGameMode";
	}

	///------------------------------------------------------------------------//
	/// First time enter the game
	///------------------------------------------------------------------------//


	IEnumerator FirstTimeAnimation()
	{
		// Money is reduced by Reward during the fade and restored 2.5 s later (1 s + 1.5 s); e.g.
		// Money 500 with Reward 100 reads 400, then 500 again. With Reward 0 the amount never
		// changes.
		BlackBox.SetTrigger("FadeOut");
        manager.Money -= manager.Reward;
        yield return new WaitForSeconds(1f);

		// Play resumes after the 1 s fade, before the reward is added back.
		isBtnEnable = true;
		manager.Status = "InGameMode";

		if (manager.Reward != 0) {
			yield return new WaitForSeconds(1.5f);
			manager.Money += manager.Reward;
		}
	}

	///------------------------------------------------------------------------//
	/// Quit to the main menu but save the data
	///------------------------------------------------------------------------//

	public void ClickQuitBtn()
	{
		// Starts the quit flow without checking isBtnEnable or Status.
		StartCoroutine(WaitForQuitMenu());
	}

	IEnumerator WaitForQuitMenu()
	{
		// The previous status is kept because only a quit from InGameMode adds the half fade,
		// which the non-phone path of WaitForCloseQuitMenu later removes.
		string lastStatus = manager.Status;
		manager.Status = "QuitMode";
		if (lastStatus == "InGameMode")
		{
			BlackBox.SetTrigger("HalfFirstFadeIn");
			yield return new WaitForSeconds(0.5f);
		}
		QuitUI.SetTrigger("Show");
		yield return new WaitForSeconds(0.5f);
		// The gate opens once the panel has finished showing.
		isBtnEnable = true;
	}

	public void ClickNoBtnQuitUI()
	{
		if (isBtnEnable)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			isBtnEnable = false;
			StartCoroutine(WaitForCloseQuitMenu());
		}
	}

	/// <summary>
	/// A return to the phone reopens the phone's own gate, stops time again with timeScale 0 and
	/// clears isPhoneMode. Any other return removes the half fade and resumes play.
	/// </summary>
	IEnumerator WaitForCloseQuitMenu()
	{
		QuitUI.SetTrigger("Hide");
		yield return new WaitForSeconds(0.5f);
		isBtnEnable = true;

		if (isPhoneMode)
		{
			GameObject.Find("PhoneUI").GetComponent<PhoneUIScript>().IsBtnEnable = true;
			Time.timeScale = 0;
			manager.Status = "PhoneMode";
			isPhoneMode = false;
		}
		else
		{
			BlackBox.SetTrigger("HalfLastFadeOut");
			manager.Status = "InGameMode";
		}
	}

	/// <summary>
	/// Saves before the main menu loads asynchronously; the gate is left closed because the scene
	/// is being replaced.
	/// </summary>
	public void ClickYesBtnQuitUI()
	{
		if (isBtnEnable)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			isBtnEnable = false;
			manager.SaveData();
			SceneManager.LoadSceneAsync("MainMenu");
		}
	}

	///------------------------------------------------------------------------//
	/// First time enter the game
	///------------------------------------------------------------------------//

	IEnumerator ReminderFirstTime1()
	{
		QuestionReminderUI.SetTrigger("Hide");
		yield return new WaitForSeconds(0.5f);

		// The text is cleared before the panel shows, so the previous content never appears during
		// the animation.
		TxtReminder.text = string.Empty;

		ReminderUI.SetTrigger("Show");
		yield return new WaitForSeconds(0.5f);

		string messageReminder = descriptionTxtReminder[0];

		int index = 0;
		// Appends one character per step until the text equals the message. E.g. "ab\nc" waits
		// textSpeed after a and b, textSpeed + 0.05 after the newline and textSpeed after c, 0.09
		// s in all. An empty message ends the loop at once.
		while (TxtReminder.text != messageReminder)
		{
			TxtReminder.text += messageReminder [index];
			index++;
			if (messageReminder[index - 1] == '\n')
			{
				yield return new WaitForSeconds(textSpeed + 0.05f);
			}
			else
			{
			    yield return new WaitForSeconds(textSpeed);
			}
		}

		// The Next button appears only after the whole page is typed.
		isBtnEnable = true;
	    NextBtnReminder1.SetActive(true);
	}

	public void ClickNextBtnReminder1()
	{
		if (isBtnEnable)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			isBtnEnable = false;
			StartCoroutine(ReminderFirstTime2());
		}
	}

	IEnumerator ReminderFirstTime2()
	{
	    // Page two: the previous Next button is hidden, then the text is typed as on page one.
	    NextBtnReminder1.SetActive(false);

		TxtReminder.text = string.Empty;

		string messageReminder = descriptionTxtReminder[1];

		int index = 0;
		while (TxtReminder.text != messageReminder)
		{
			TxtReminder.text += messageReminder [index];
			index++;
			if (messageReminder[index - 1] == '\n')
			{
				yield return new WaitForSeconds(textSpeed + 0.05f);
			}
			else
			{
			    yield return new WaitForSeconds(textSpeed);
			}
		}

		// Reopens the gate and reveals the button leading to page three.
		isBtnEnable = true;
	    NextBtnReminder2.SetActive(true);
	}

	public void ClickNextBtnReminder2()
	{
		if (isBtnEnable)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			isBtnEnable = false;
			StartCoroutine(ReminderFirstTime3());
		}
	}

	IEnumerator ReminderFirstTime3()
	{
	    // Page three, typed the same way.
	    NextBtnReminder2.SetActive(false);

		TxtReminder.text = string.Empty;

		string messageReminder = descriptionTxtReminder[2];

		int index = 0;
		while (TxtReminder.text != messageReminder)
		{
			TxtReminder.text += messageReminder [index];
			index++;
			if (messageReminder[index - 1] == '\n')
			{
				yield return new WaitForSeconds(textSpeed + 0.05f);
			}
			else
			{
			    yield return new WaitForSeconds(textSpeed);
			}
		}

		isBtnEnable = true;
	    NextBtnReminder3.SetActive(true);
	}

	public void ClickNextBtnReminder3()
	{
		if (isBtnEnable)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			isBtnEnable = false;
			StartCoroutine(ReminderFirstTime4());
		}
	}

	IEnumerator ReminderFirstTime4()
	{
	    // Page four, typed the same way.
	    NextBtnReminder3.SetActive(false);

		TxtReminder.text = string.Empty;

		string messageReminder = descriptionTxtReminder[3];

		int index = 0;
		while (TxtReminder.text != messageReminder)
		{
			TxtReminder.text += messageReminder [index];
			index++;
			if (messageReminder[index - 1] == '\n')
			{
				yield return new WaitForSeconds(textSpeed + 0.05f);
			}
			else
			{
			    yield return new WaitForSeconds(textSpeed);
			}
		}

		isBtnEnable = true;
	    NextBtnReminder4.SetActive(true);
	}

	public void ClickNextBtnReminder4()
	{
		if (isBtnEnable)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			isBtnEnable = false;
			StartCoroutine(ReminderFirstTime5());
		}
	}

	IEnumerator ReminderFirstTime5()
	{
	    // Page five, with the rest charge, typed the same way.
	    NextBtnReminder4.SetActive(false);

		TxtReminder.text = string.Empty;

		string messageReminder = descriptionTxtReminder[4];

		int index = 0;
		while (TxtReminder.text != messageReminder)
		{
			TxtReminder.text += messageReminder [index];
			index++;
			if (messageReminder[index - 1] == '\n')
			{
				yield return new WaitForSeconds(textSpeed + 0.05f);
			}
			else
			{
			    yield return new WaitForSeconds(textSpeed);
			}
		}

		isBtnEnable = true;
	    NextBtnReminder5.SetActive(true);
	}

	public void ClickNextBtnReminder5()
	{
		if (isBtnEnable)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			isBtnEnable = false;
			StartCoroutine(ReminderFirstTime6());
		}
	}

	IEnumerator ReminderFirstTime6()
	{
	    // Last page, typed the same way; its Next button closes the reminder.
	    NextBtnReminder5.SetActive(false);

		TxtReminder.text = string.Empty;

		string messageReminder = descriptionTxtReminder[5];

		int index = 0;
		while (TxtReminder.text != messageReminder)
		{
			TxtReminder.text += messageReminder [index];
			index++;
			if (messageReminder[index - 1] == '\n')
			{
				yield return new WaitForSeconds(textSpeed + 0.05f);
			}
			else
			{
			    yield return new WaitForSeconds(textSpeed);
			}
		}

		isBtnEnable = true;
		NextBtnReminder6.SetActive(true);
	}

	public void ClickNextBtnReminder6()
	{
		if (isBtnEnable)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			isBtnEnable = false;
			StartCoroutine(ReminderFirstTime7());
		}
	}

	IEnumerator ReminderFirstTime7()
	{
		// Hides the reminder panel and returns to InGameMode after its 1 s animation.
		NextBtnReminder6.SetActive(false);
		ReminderUI.SetTrigger("Hide");
		yield return new WaitForSeconds(1f);

		isBtnEnable = true;
		manager.Status = "InGameMode";
	}

	/// <summary>
	/// Refreshes the shop's money label every physics step while in ShopMode, so a purchase is
	/// reflected right away.
	/// </summary>
	void FixedUpdate()
	{
        if (manager.Status == "ShopMode")
        {
            TxtShopMoney.text = manager.Money + " Dc";
        }
	}

	///------------------------------------------------------------------------//
	/// Setting game
	///------------------------------------------------------------------------//

	public void ClickSettingButton()
	{
		// Settings open only from normal play and only on the active block.
		if (IsBtnEnable && manager.Status == "InGameMode" && manager.GetComponent<BlockManager>().IsActive)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			IsBtnEnable = false;
			StartCoroutine(WaitForSetting());
		}
	}

	/// <summary>
	/// The sliders are loaded from the manager before the panel shows. timeScale is set to 0 only
	/// after both 0.5 s waits, because WaitForSeconds counts scaled time and would not finish while
	/// time is stopped.
	/// </summary>
	IEnumerator WaitForSetting()
	{
		SliderMusic.value = manager.VolumeMusic;
		SliderSound.value = manager.VolumeSound;

		manager.Status = "SettingMode";
		BlackBox.gameObject.SetActive(true);

		BlackBox.SetTrigger("HalfFirstFadeIn");
		yield return new WaitForSeconds(0.5f);

		SettingUI.SetTrigger("Show");
		yield return new WaitForSeconds(0.5f);

		Time.timeScale = 0;
		isBtnEnable = true;
	}

	public void ClickBackSettingButton()
	{
		if (IsBtnEnable)
		{
		    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);

			IsBtnEnable = false;
			StartCoroutine(WaitForBackSetting());
		}
	}

	IEnumerator WaitForBackSetting()
	{
		// Time is resumed first for the same reason: the waits that follow need scaled time to
		// run.
		Time.timeScale = 1;
		manager.Status = "InGameMode";

		BlackBox.SetTrigger("HalfLastFadeOut");
		yield return new WaitForSeconds(0.5f);

		SettingUI.SetTrigger("Hide");
		yield return new WaitForSeconds(0.5f);

		isBtnEnable = true;
	}

	/// <summary>
	/// Types a message at 0.03 s per character, fades it out and resets the clock to 6:00. It then
	/// either loads the apartment block or, when already in the apartment, moves to the next day in
	/// place.
	/// </summary>
	public IEnumerator WaitForOverSleep()
	{
		BlackBox.SetTrigger("FadeIn");

		string messageReminder = "You past your night walking to your apartement and go back to sleep";
		int index = 0;
		OverSleepReminderTxt.text = string.Empty;

		while (OverSleepReminderTxt.text != messageReminder)
		{
			OverSleepReminderTxt.text += messageReminder[index];
			index++;
			yield return new WaitForSeconds(0.03f);
		}

		yield return new WaitForSeconds(1f);
		OverSleepReminderTxt.GetComponent<Animator>().SetTrigger("FadeOut");

		yield return new WaitForSeconds(1.2f);
        manager.Hour = 6;
        manager.Minutes = 0;

		// Outside the apartment: sets IsOverSleep, deactivates this scene's EventSystem and this
		// block, then loads the Apartement scene additively on top.
		if (manager.tag != "ApartementObj")
        {
            manager.IsOverSleep = true;
            if (GameObject.Find("EventSystem"))
            {
                GameObject.Find("EventSystem").SetActive(false);
            }

            manager.GetComponent<BlockManager>().IsActive = false;
            SceneManager.LoadSceneAsync("Apartement", LoadSceneMode.Additive);
        }
        else
        {
            // Inside the apartment the day advances here, and the player is put back at x = -0.288
            // facing y = 90 before play resumes.
            BlackBox.SetTrigger("FadeOut");
            manager.GoTomorrow();
            ChangeXPosition(-0.288f);
            ChangeYRotation(90);

            yield return new WaitForSeconds(1f);
            manager.Status = "InGameMode";
            isBtnEnable = true;
        }
	}

    /// <summary>
    /// Uses the world position of CurrPlayer, unlike ChangeCharacterPosition, which sets local
    /// values.
    /// </summary>
    private void ChangeXPosition(float xPos)
    {
        Vector3 tempPos = manager.GetComponent<BlockManager>().CurrPlayer.transform.position;
        tempPos.x = xPos;
        manager.GetComponent<BlockManager>().CurrPlayer.transform.position = tempPos;
    }

    /// <summary>
    /// Sets only the local Y angle of CurrPlayer.
    /// </summary>
    private void ChangeYRotation(float yRot)
    {
        Vector3 tempPos = manager.GetComponent<BlockManager>().CurrPlayer.transform.localEulerAngles;
        tempPos.y = yRot;
        manager.GetComponent<BlockManager>().CurrPlayer.transform.localEulerAngles = tempPos;
    }

	/// <summary>
	/// Slider change callback: plays the click only while the settings panel is open and no earlier
	/// click's wait is still running.
	/// </summary>
	public void ChangeSoundSetting()
	{
		if (manager.Status == "SettingMode" && !isSoundSettingPlay)
		{
			StartCoroutine(PlaySoundSetting()); 
		}
	}

	IEnumerator PlaySoundSetting()
	{
	    manager.AudioManager.PlaySound(manager.AudioManager.ButtonClip);
		isSoundSettingPlay = true;
		yield return new WaitForSeconds(0.25f);
		isSoundSettingPlay = false;
	}

	public void ShowLateWorkAnim()
	{
		StartCoroutine(WaitForLateWorkAnim());
	}
		
	public void ShowOverWorkAnim()
	{
		StartCoroutine(WaitForOverWorkAnim());
	}

	public void ShowEnoughSleepAnim()
	{
		StartCoroutine(WaitForEnoughSleepAnim());
	}

	IEnumerator WaitForLateWorkAnim()
	{
		manager.GetComponent<GameManager>().Status = "LateWorkMode";
		// The three warning flows share one panel: the second child of OverWorkBg's parent must
		// hold the Text that receives the message.
		OverWorkBg.transform.parent.GetChild(1).gameObject.GetComponent<Text>().text = "You can only work from 6am until 12pm";

		OverWorkBg.SetTrigger("Show");
		OverWorkText.SetTrigger("Show");

		// Status keeps the warning mode for the 2 s display, then returns to InGameMode.
		yield return new WaitForSeconds(2f);
		OverWorkBg.SetTrigger("Hide");
		OverWorkText.SetTrigger("Hide");

		manager.GetComponent<GameManager>().Status = "InGameMode";
	}
		
	IEnumerator WaitForOverWorkAnim()
	{
		manager.GetComponent<GameManager>().Status = "OverWorkMode";
		// The same panel is used with the over-work message.
		OverWorkBg.transform.parent.GetChild(1).gameObject.GetComponent<Text>().text = "You already tired to do it. Please have some rest and come back tomorrow";

		OverWorkBg.SetTrigger("Show");
		OverWorkText.SetTrigger("Show");

		yield return new WaitForSeconds(2f);
		OverWorkBg.SetTrigger("Hide");
		OverWorkText.SetTrigger("Hide");

        manager.GetComponent<GameManager>().Status = "InGameMode";
	}

	IEnumerator WaitForEnoughSleepAnim()
	{
        manager.GetComponent<GameManager>().Status = "EnoughSleepMode";
		// The same panel is used with the enough-sleep message.
		OverWorkBg.transform.parent.GetChild(1).gameObject.GetComponent<Text>().text = "You already have enough sleep.\nIt's time to got to the class";

		OverWorkBg.SetTrigger("Show");
		OverWorkText.SetTrigger("Show");

		yield return new WaitForSeconds(2f);
		OverWorkBg.SetTrigger("Hide");
		OverWorkText.SetTrigger("Hide");

        manager.GetComponent<GameManager>().Status = "InGameMode";
	}

	public void ShowGameOverAnim()
	{
		StartCoroutine(WaitForGameOverAnim());
	}

	/// <summary>
	/// Dims the screen, shows the game-over panel for 5 s, resets the saved data through
	/// manager.Database and loads the main menu; Status and the gate are not restored here.
	/// </summary>
	IEnumerator WaitForGameOverAnim()
	{
        BlackBox.SetTrigger("HalfFirstFadeIn");
        yield return new WaitForSeconds(1f);
        
		GameOverUI.SetTrigger("Show");
		yield return new WaitForSeconds(5f);

		GameOverUI.SetTrigger("Hide");
		BlackBox.SetTrigger("HalfLastFadeIn");
		yield return new WaitForSeconds(1f);

        manager.Database.OnResetSave();
        SceneManager.LoadSceneAsync("MainMenu");
	}

	public void ShowBubble(string skillItem)
    {
        StartCoroutine(WaitForShowBubble(skillItem));
    }

    /// <summary>
    /// Moves the bubble to the player's x while keeping its own y and z, and shows only the
    /// matching icon. It holds UseSkillItemMode for 3 s, then reopens the enter button. E.g.
    /// skillItem "X" shows the icon named "XSprite"; with no match, every icon stays hidden.
    /// </summary>
    IEnumerator WaitForShowBubble(string skillItem)
    {
        manager.Status = "UseSkillItemMode";
        BubbleChat.SetActive(true);

        Vector3 tempPos = BubbleChat.transform.position;
        tempPos.x = manager.GetComponent<BlockManager>().CurrPlayer.transform.position.x;
        BubbleChat.transform.position = tempPos;

        int i = 0;
        while (i < SkillItemNotif.Length)
        {
            if (SkillItemNotif[i].name == skillItem + "Sprite")
            {
                SkillItemNotif[i].SetActive(true);
            }
            else
            {
                SkillItemNotif[i].SetActive(false);
            }
            i += 1;
        }

        yield return new WaitForSeconds(3f);
        manager.Status = "InGameMode";
        EnterButton.GetComponent<EnterButtonScript>().IsBtnEnable = true;
        BubbleChat.SetActive(false);
    }

    /// <summary>
    /// ShopMode is set before the fade, so FixedUpdate starts updating the money label at once.
    /// </summary>
    public void OpenShop()
    {
        if (isBtnEnable)
        {
            isBtnEnable = false;
            manager.Status = "ShopMode";
            StartCoroutine(WaitForOpenShop());
        }
    }

    /// <summary>
    /// The shop is turned on behind the full black fade, then the greeting is typed. The gate opens
    /// before typing, so buttons work while the text is still appearing.
    /// </summary>
    IEnumerator WaitForOpenShop()
    {
        BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);

        ShopObj.SetActive(true);
        FadeShopBg.SetTrigger("FadeOut");

        BlackBox.SetTrigger("FadeOut");
        TxtShopKeeper.text = string.Empty;
        yield return new WaitForSeconds(1f);

        isBtnEnable = true;

        // Stops any earlier shopkeeper line before this one starts.
        isShopKeeperDialog = false;
        yield return new WaitForSeconds(0.1f);
        isShopKeeperDialog = true;

        string messageShopKeeper = "What can I help you?";
        int index = 0;
        // Ends when the line is complete or when another dialog clears isShopKeeperDialog.
        while (TxtShopKeeper.text != messageShopKeeper && isShopKeeperDialog)
        {
            TxtShopKeeper.text += messageShopKeeper[index];
            index++;
            yield return new WaitForSeconds(0.04f);
        }
    }

    public void CloseShop()
    {
        if (isBtnEnable)
        {
            isBtnEnable = false;
            StartCoroutine(WaitForCloseShop());
        }
    }

    /// <summary>
    /// Types the farewell, then turns off the shop behind a fade. It returns to InGameMode and
    /// reopens both this gate and the enter button's gate.
    /// </summary>
    IEnumerator WaitForCloseShop()
    {
        isShopKeeperDialog = false;
        yield return new WaitForSeconds(0.1f);
        isShopKeeperDialog = true;

        TxtShopKeeper.text = string.Empty;
        string messageShopKeeper = "Have a good day.";
        int index = 0;
        while (TxtShopKeeper.text != messageShopKeeper && isShopKeeperDialog)
        {
            TxtShopKeeper.text += messageShopKeeper[index];
            index++;
            yield return new WaitForSeconds(0.04f);
        }

        yield return new WaitForSeconds(0.25f);
        BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1f);

        ShopObj.SetActive(false);

        BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);

        manager.Status = "InGameMode";
        isBtnEnable = true;
        EnterButton.GetComponent<EnterButtonScript>().IsBtnEnable = true;
    }

    public void ClickBuy()
    {
        if (isBtnEnable)
        {
            isBtnEnable = false;
            StartCoroutine(WaitForContent());
        }
    }

    IEnumerator WaitForContent()
    {
        // Started as a separate coroutine, so the typing overlaps the 0.5 s background fade during
        // which the main and item panels are swapped.
        StartCoroutine(ShopKeeperDialog("We sells many useful item just for you."));
        FadeShopBg.SetTrigger("FadeIn");
        yield return new WaitForSeconds(0.5f);

        ShopMainContent.SetActive(false);
        ShopItemContent.SetActive(true);

        FadeShopBg.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        isBtnEnable = true;
    }

    /// <summary>
    /// Shared typing routine for shopkeeper lines at 0.04 s per character, cancelling any line
    /// already running.
    /// </summary>
    IEnumerator ShopKeeperDialog(string text)
    {
        isShopKeeperDialog = false;
        yield return new WaitForSeconds(0.1f);
        isShopKeeperDialog = true;

        TxtShopKeeper.text = string.Empty;
        string messageShopKeeper = text;
        int index = 0;
        while (TxtShopKeeper.text != messageShopKeeper && isShopKeeperDialog)
        {
            TxtShopKeeper.text += messageShopKeeper[index];
            index++;
            yield return new WaitForSeconds(0.04f);
        }
    }

    public void ClickBackBuy()
    {
        if (isBtnEnable)
        {
            isBtnEnable = false;
            StartCoroutine(WaitForMainContent());
        }
    }

    IEnumerator WaitForMainContent()
    {
        // Same swap as WaitForContent, in the other direction, back to the main panel.
        StartCoroutine(ShopKeeperDialog("Is there anything you need?"));
        FadeShopBg.SetTrigger("FadeIn");
        yield return new WaitForSeconds(0.5f);

        ShopMainContent.SetActive(true);
        ShopItemContent.SetActive(false);

        FadeShopBg.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1f);
        isBtnEnable = true;
    }

    /// <summary>
    /// Only items still marked "lock" react to a click. Every listed index is priced at 900, and
    /// index must be valid for both manager.UnlockItemSkill and SoldItemSkill.
    /// </summary>
    public void ClickBuyItemSkill(int index)
    {
        if (isBtnEnable && manager.UnlockItemSkill[index] == "lock")
        {
            isBtnEnable = false;

            int tempMoney = 0;

            switch (index)
            {
                case 0:
                    tempMoney = 900;
                    break;
                case 1:
                    tempMoney = 900;
                    break;
                case 2:
                    tempMoney = 900;
                    break;
                case 3:
                    tempMoney = 900;
                    break;
                case 4:
                    tempMoney = 900;
                    break;
                case 5:
                    tempMoney = 900;
                    break;
                case 6:
                    tempMoney = 900;
                    break;
                case 7:
                    tempMoney = 900;
                    break;
            }

            // A successful purchase sets the item to "unlock", shows its sold marker, disables its
            // button and deducts the price; e.g. Money 1000 becomes 100. Otherwise the
            // not-enough-money panel runs, and it reopens the gate after 2.5 s.
            if (manager.Money >= tempMoney)
            {
                manager.UnlockItemSkill[index] = "unlock";
                SoldItemSkill[index].SetActive(true);
                SoldItemSkill[index].transform.parent.GetComponent<Button>().interactable = false;
                ShowTakenMoneyInShop(tempMoney);
                isBtnEnable = true;
            }
            else
            {
                StartCoroutine(ShowNotEnoughMoneyUI());
            }
        }
    }

    /// <summary>
    /// Shows the warning for 2 s, then waits 0.5 s for it to hide before clicks are accepted again.
    /// </summary>
    IEnumerator ShowNotEnoughMoneyUI()
    {
        NotEnoughMoneyBg.SetTrigger("Show");
        NotEnoughMoneyText.SetTrigger("Show");

        yield return new WaitForSeconds(2f);
        NotEnoughMoneyBg.SetTrigger("Hide");
        NotEnoughMoneyText.SetTrigger("Hide");

        yield return new WaitForSeconds(0.5f);
        isBtnEnable = true;
    }

    /// <summary>
    /// The money is deducted at once; the floating label is only a display and runs separately.
    /// </summary>
    private void ShowTakenMoneyInShop(int money)
    {
        manager.Money -= money;
        StartCoroutine(AnimTakenMoney(money));
    }

    /// <summary>
    /// Clones the MoneyTaken template under the object named ShopMoneyUI. It shows the amount for 1
    /// s, e.g. 900 as "-900 Dc", then destroys the clone.
    /// </summary>
    IEnumerator AnimTakenMoney(int money)
    {
        GameObject tempObj = Instantiate(MoneyTaken);

        tempObj.transform.SetParent(GameObject.Find("ShopMoneyUI").transform);
        // Position and scale are copied after SetParent, because SetParent keeps the world
        // transform by default and would otherwise alter the local values.
        tempObj.transform.localPosition = MoneyTaken.transform.localPosition;
        tempObj.transform.localScale = MoneyTaken.transform.localScale;

        Vector3 tempScale = tempObj.transform.localScale;
        tempObj.GetComponent<Text>().text = "-" + money + " Dc";
        // The x scale of the clone is negated after copying the template's scale.
        tempScale.x = tempScale.x * -1;
        tempObj.transform.localScale = tempScale;


        yield return new WaitForSeconds(1f);
        Destroy(tempObj);
    }
}
