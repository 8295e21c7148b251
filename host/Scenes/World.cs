// Stands in for the world's scene files: the Dormitory, SchoolHall, Classroom, BlockA-BlockD and the Apartement.
// Each is laid out along x: the player walks between the doors, which stand beside the spots where BlockManager
// puts him when he comes through them.
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Fill's name:length entries give each of the six material arrays three placeholder
		/// materials; the avatar screen and every world scene share this list, so the avatar
		/// screen's indices fit the arrays here.
		/// </summary>
		static readonly string[] Materials = { "HeadMat:3", "BoyBodyMat:3", "GirlBodyMat:3", "ShoulderMat:3", "ArmMat:3", "LegMat:3" };
		/// <summary>
		/// These are the child names DressCharacter finds with FindChild, each holding the
		/// SkinnedMeshRenderer whose material it sets.
		/// </summary>
		static readonly string[] BodyParts = { "Head", "Body", "ShoulderLeft", "ShoulderRight", "ArmLeft", "ArmRight", "LegLeft", "LegRight" };

		/// <summary>
		/// Builds a figure named and tagged as given, with the eight body parts; only a player
		/// figure also gets an animator, a 0.3-wide box collider, a rigidbody and
		/// PlayerPrototypeScript.
		/// </summary>
		static GameObject Character(GameObject parent, string tag, bool player)
		{
			GameObject body = Obj(tag, parent, tag);
			foreach (string part in BodyParts) Obj(part, body).AddComponent<SkinnedMeshRenderer>();
			if (!player) return body;
			body.AddComponent<Animator>();
			BoxCollider box = body.AddComponent<BoxCollider>();
			box.size = new Vector3(0.3f, 1.8f, 0.5f);
			body.AddComponent<Rigidbody>();
			body.AddComponent<PlayerPrototypeScript>();
			return body;
		}

		/// <summary>A trigger the player's script reads: a door (named as its scene), the bed, an item, a friend, the shop.</summary>
		static GameObject Spot(GameObject root, string tag, string name, float x, float width = 0.3f)
		{
			GameObject spot = Obj(name, root, tag, x);
			BoxCollider box = spot.AddComponent<BoxCollider>();
			box.isTrigger = true;
			// The trigger is width wide along x but 2 tall and 2 deep, so for figures at y and z 0
			// only x decides contact: with the player's 0.3 box, a 0.3 spot at x 1.83 is touched
			// while he stands between 1.53 and 2.13.
			box.size = new Vector3(width, 2f, 2f);
			return spot;
		}

		static Button TouchButton(GameObject parent, string name, float x, string key)
		{
			GameObject go = Obj(name, parent, null, x);
			// The button is slightly see-through (alpha 0.8) and greys to 0.6 when pressed; the
			// collider lets a touch find it, and the child label shows the key text passed in.
			go.AddComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
			go.AddComponent<BoxCollider>();
			Button button = go.AddComponent<Button>();
			button.colors = new ColorBlock { normalColor = Color.white, pressedColor = new Color(0.6f, 0.6f, 0.6f) };
			Label(go, name + "Key", key);
			return button;
		}

		/// <summary>The objects every world scene has; the scene's own doors and spots are added by its builder.</summary>
		/// <summary>friends: -1 for a scene without StoryScript, else how many Friend figures it holds; talkers: the
		/// friends' talk triggers (FriendCollider) with the x where the story puts them.</summary>
		static GameObject World(string scene, string audioTag, float minDistance, float maxDistance, int friends = -1, (string name, float x)[] talkers = null, params string[] uiParts)
		{
			// The audio is a top-level object of its own, outside the scene root, and the builders
			// tag it AudioSchool, AudioBlock or AudioApartement.
			BlockAudioManager audio = Add<BlockAudioManager>(Obj(audioTag, null, audioTag));
			audio.MusicSrc.Play();

			GameObject root = Obj(scene, null, scene + "Obj");
			root.AddComponent<DatabaseManager>();
			Add<CharacterMaterialManager>(root, Materials);
			GameManager game = root.AddComponent<GameManager>();
			game.AudioManager = audio;
			BlockManager block = root.AddComponent<BlockManager>();
			block.BoyObj = Character(root, "BoyChar", true);
			block.GirlObj = Character(root, "GirlChar", true);
			// until BlockManager places him, the player stands clear of every door
			block.BoyObj.transform.localPosition = block.GirlObj.transform.localPosition = new Vector3(minDistance - 1f, 0f, 0f);

			Add<SunScript>(Obj("Sun", root));
			Obj("Cloud", root, "Cloud").AddComponent<Animator>();
			Obj("LightSource1", root, "LightSource").AddComponent<Animator>();
			Obj("LightSource2", root, "LightSource").AddComponent<Animator>();

			// The UI sits under the root at y -4, z -5 and is tagged scene+UIManager; UiOf finds
			// it by its name, scene+UI.
			GameObject uiObj = Obj(scene + "UI", root, scene + "UIManager", 0f, -4f, -5f);
			BlockUIManagerScript ui = uiObj.AddComponent<BlockUIManagerScript>();
			GameObject enter = Obj("EnterButton", uiObj);
			enter.AddComponent<Image>();
			// EnterButtonScript is added and filled on the button's own object, and the button's
			// click calls its ClickEnter.
			Wire(enter, Add<EnterButtonScript>(enter), "ClickEnter");
			ui.EnterButton = enter;
			// TouchButton returns the Button, but the UI keeps the arrow's Image; the prototype
			// scripts sit on that same object.
			ui.LeftBtn = TouchButton(uiObj, "LeftBtn", -1f, "A").GetComponent<Image>();
			ui.LeftBtn.gameObject.AddComponent<LeftBtnPrototypeScript>();
			ui.RightBtn = TouchButton(uiObj, "RightBtn", 1f, "D").GetComponent<Image>();
			ui.RightBtn.gameObject.AddComponent<RightBtnPrototypeScript>();
			GameObject overWork = Obj("OverWorkUI", uiObj);
			ui.OverWorkBg = Obj("OverWorkBg", overWork).AddComponent<Animator>();
			ui.OverWorkText = Obj("OverWorkText", overWork).AddComponent<Animator>();
			ui.OverWorkText.gameObject.AddComponent<Text>();
			Phone(uiObj);
			// Only builders that pass a friend count get a StoryScript; an empty talkers array
			// lets Story size its arrays at zero.
			if (friends >= 0) ui.Story = Story(uiObj, root, friends, talkers ?? new (string, float)[0]);
			// Without uiParts, "-ShopObj" keeps Fill from giving ShopObj a placeholder, so it
			// stays empty except in BlockC, where ShopCounter makes its own.
			Fill(ui, uiParts.Length > 0 ? uiParts : new[] { "-ShopObj" });
			// This has to follow Fill, which gives NextBtnReminder1 to 6 their placeholder
			// objects; each is wired to the ClickNextBtnReminder method of the same number.
			for (int i = 1; i <= 6; i++) Wire(Field<GameObject>(ui, "NextBtnReminder" + i), ui, "ClickNextBtnReminder" + i);
			// the sliders reach the audio the game plays through: GameManager.Awake hands it on from scene to scene
			ui.SliderMusic.onValueChanged.AddListener(v => game.AudioManager.ChangeMusic());
			ui.SliderSound.onValueChanged.AddListener(v => game.AudioManager.ChangeSound());

			Camera cam = MainCamera(root);
			CameraPrototypeScript follow = cam.gameObject.AddComponent<CameraPrototypeScript>();
			// The camera script gets the scene's x limits; in SchoolHall these are -5.15 and 3.3,
			// the x of its Dormitory and BlockA doors.
			follow.MinDistance = minDistance;
			follow.MaxDistance = maxDistance;
			Obj("EventSystem", root);
			return root;
		}

		static StoryScript Story(GameObject ui, GameObject root, int friends, (string name, float x)[] talkers)
		{
			GameObject storyObj = Obj("Story", ui, null, 0f, 2.5f);
			StoryScript story = storyObj.AddComponent<StoryScript>();
			story.TxtDialog = Obj("TxtDialog", storyObj).AddComponent<Text>();
			story.TxtDialog.gameObject.AddComponent<Animator>();
			// The dialogue text and its background each get a 4 by 1 collider, so a touch can
			// reach the SkipPrologScript and DialogBgScript on them.
			story.TxtDialog.gameObject.AddComponent<BoxCollider>().size = new Vector3(4f, 1f, 1f);
			story.TxtDialog.gameObject.AddComponent<SkipPrologScript>();
			story.DialogBg = Obj("DialogBg", storyObj, null, 0f, -1.5f).AddComponent<Animator>();
			story.DialogBg.gameObject.AddComponent<BoxCollider>().size = new Vector3(4f, 1f, 1f);
			story.DialogBg.gameObject.AddComponent<DialogBgScript>();
			story.Friend = new GameObject[friends];
			for (int i = 0; i < friends; i++) story.Friend[i] = Character(root, "Friend" + i, false);
			// A teacher is made only when there is at least one friend; "-Teacher" below keeps
			// Fill from giving a zero-friend scene, such as the Dormitory, a placeholder teacher.
			if (friends > 0) story.Teacher = Character(root, "Teacher", false);
			story.FriendCollider = new Collider[talkers.Length];
			story.FriendArrow = new GameObject[talkers.Length];
			for (int i = 0; i < talkers.Length; i++)
			{
				// Each talker is a 0.4-wide trigger tagged Friend and named as the talker, with
				// its arrow 1.2 above it at the same x.
				story.FriendCollider[i] = Spot(root, "Friend", talkers[i].name, talkers[i].x, 0.4f).GetComponent<Collider>();
				story.FriendArrow[i] = Obj(talkers[i].name + "Arrow", root, null, talkers[i].x, 1.2f);
			}
			StoryParts(story);
			Fill(story, new[] { "-Teacher" });
			return story;
		}

		[Scene("Dormitory")]
		static void Dormitory()
		{
			// A friend count of 0 gives this scene a StoryScript with no friend figures, no
			// talkers and no teacher.
			GameObject root = World("Dormitory", "AudioSchool", -1.5f, 1.83f, 0);
			Spot(root, "Bed", "Bed", -1.038f, 0.4f);
			Spot(root, "Door", "SchoolHall", 1.83f);
		}

		[Scene("SchoolHall")]
		static void SchoolHall()
		{
			GameObject root = World("SchoolHall", "AudioSchool", -5.15f, 3.3f, 3, new[] { ("Charles", -1.584f), ("MarkAndRichard", 1.82f) });
			Spot(root, "Door", "Dormitory", -5.15f);
			Spot(root, "Door", "Classroom", -3.03f);
			Spot(root, "Door", "BlockA", 3.3f);
		}

		[Scene("Classroom")]
		static void Classroom()
		{
			GameObject root = World("Classroom", "AudioSchool", -1.6f, 1f, 6, new[] { ("Max", 0.518f), ("Milia&Titania", -0.754f) });
			Spot(root, "Door", "SchoolHall", -1.6f);
		}

		[Scene("BlockA")]
		static void BlockA()
		{
			GameObject root = World("BlockA", "AudioBlock", -3.54f, 2f, 0);
			Spot(root, "Door", "BlockB", -3.54f);
			Spot(root, "Door", "TeacherMinigame", -2.85f);
			Spot(root, "Door", "SchoolHall", -2.2f);
			Spot(root, "Door", "BlockD", 2f);
			GameObject boundary = Obj("Boundary", root);
			// Solid 0.1-wide colliders stand at -3.2 and -1.8, one on each side of the
			// TeacherMinigame (-2.85) and SchoolHall (-2.2) doors.
			Obj("BoundaryLeft", boundary, null, -3.2f).AddComponent<BoxCollider>().size = new Vector3(0.1f, 2f, 2f);
			Obj("BoundaryRight", boundary, null, -1.8f).AddComponent<BoxCollider>().size = new Vector3(0.1f, 2f, 2f);
		}

		[Scene("BlockB")]
		static void BlockB()
		{
			// No friend count is passed here or in BlockC and BlockD, so these scenes get no
			// StoryScript.
			GameObject root = World("BlockB", "AudioBlock", -2.4f, 3f);
			Spot(root, "Door", "BlockC", -2.4f);
			Spot(root, "Door", "ProgrammerMinigame", -1.041f);
			Spot(root, "Door", "FireFighterMinigame", 1.724f);
			Spot(root, "Door", "BlockA", 3f);
		}

		[Scene("BlockC")]
		static void BlockC()
		{
			GameObject root = World("BlockC", "AudioBlock", -3f, 1.75f);
			Spot(root, "Door", "BlockD", -3f);
			Spot(root, "Door", "PianisMinigame", -2.019f);
			Spot(root, "Door", "Apartement", 0.358f);
			Spot(root, "Door", "BlockB", 1.75f);
			// The shop trigger at -0.8 stands between the PianisMinigame door (-2.019) and the
			// Apartement door (0.358).
			ShopCounter(root, -0.8f);
		}

		[Scene("BlockD")]
		static void BlockD()
		{
			GameObject root = World("BlockD", "AudioBlock", -2.15f, 2.6f);
			Spot(root, "Door", "BlockA", -2.15f);
			Spot(root, "Door", "EntrepreneurMinigame", -1.142f);
			Spot(root, "Door", "AccountantMinigame", 0.727f);
			Spot(root, "Door", "BlockC", 2.6f);
		}

		[Scene("Apartement")]
		static void Apartement()
		{
			GameObject root = World("Apartement", "AudioApartement", -3f, 3.3f);
			Spot(root, "Bed", "Bed", -0.288f, 0.4f);
			Spot(root, "Door", "BlockC", 3.3f);
			SkillItemSpots(root);
			// where BlockManager has no spot for him (at the story's end, from the Classroom) he stands inside the door
			BlockManager block = root.GetComponent<BlockManager>();
			// At 2.83 the player's box spans 2.68 to 2.98: short of the door trigger, which starts
			// at 3.15, and clear of the WhiteBoard trigger, which ends at 2.5.
			block.BoyObj.transform.localPosition = block.GirlObj.transform.localPosition = new Vector3(2.83f, 0f, 0f);
		}
	}
}
