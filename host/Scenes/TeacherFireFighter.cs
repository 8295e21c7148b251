// Stands in for the TeacherMinigame and FireFighterMinigame scene files.
using UnityEngine;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Builds the teacher minigame: six students with colliders, the music, the UI panels, and
		/// last the game script, which gets the UI, the audio and the students in the order they
		/// were made.
		/// </summary>
		[Scene("TeacherMinigame")]
		static void TeacherMinigame()
		{
			GameObject root = Obj("TeacherMinigame", null, "TeacherMinigameManager");
			MainCamera(root);
			Obj("EventSystem", root);

			// The class: six students in two rows, each under a parent of its own name.
			TeacherMinigameCharacterScript[] students = new TeacherMinigameCharacterScript[6];
			for (int i = 0; i < students.Length; i++)
			{
				// Three columns at x -3, 0 and 3 and two rows at y 1.5 and -1.5; for example, i =
				// 4 gives Student5 at (0, -1.5), the middle of the lower row.
				GameObject desk = Obj("Student" + (i + 1), root, null, -3f + 3f * (i % 3), i < 3 ? 1.5f : -1.5f);
				GameObject student = Obj("Character", desk);
				// The box is set to 1.5 by 2, so it spans more than the default 1 by 1.
				student.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 2f);
				GameObject head = Obj("CharacterHeadNormal", student);
				Obj("CharacterMouth", head).AddComponent<Animator>();
				Label(Obj("CharacterHeadSleepy", student), "Sleeping", "Student" + (i + 1) + " Zzz");
				// The script sits on the Character child, not on the StudentN parent, so the array
				// and SampleChar below point at the inner objects.
				students[i] = student.AddComponent<TeacherMinigameCharacterScript>();
			}

			TeacherAudioScript audio = Add<TeacherAudioScript>(Obj("TeacherAudio", root));
			// The music is already playing once the scene is built.
			audio.MusicSrc.Play();

			// The teacher's script names its description's next button and its tutorial's next buttons otherwise, and
			// types the tutorial in a text of its own (HowToPlayAnimationDescription, a placeholder).
			GameObject uiObj = Obj("TeacherUI", root);
			TeacherPopUpUiScript ui = uiObj.AddComponent<TeacherPopUpUiScript>();
			QuestionPanel(ui, uiObj);
			DescriptionPanel(ui, uiObj, "DescriptionText", "Your students learn while they are awake. Keep them awake until the time is up.",
				"NextBtnDescription", "ClickNextBtnDescription");
			GameOverPanel(ui, uiObj);
			PauseMenu(ui, uiObj);
			Fill(ui, new string[0]);
			// students[1] is Student2, the middle of the upper row.
			ui.SampleChar = students[1];
			NextButtons(ui, "NextButton", "ClickNextButton");

			root.AddComponent<TemplateGameManager>();
			// The game script goes on the same root as TemplateGameManager, and its fields are set
			// in the same build step.
			TeacherMinigameScript game = root.AddComponent<TeacherMinigameScript>();
			game.UiManager = ui;
			game.AudioManager = audio;
			game.Character = students;
		}

		/// <summary>
		/// Builds the firefighter minigame. Each of six windows holds a fire and a person, with
		/// three smoke clouds above them. It then adds the aiming box, the water body and the UI,
		/// and last the game script, which gets the fires and the people in matching order.
		/// </summary>
		[Scene("FireFighterMinigame")]
		static void FireFighterMinigame()
		{
			GameObject root = Obj("FireFighterMinigame", null, "FireFighterMinigameManager");
			MainCamera(root);
			Obj("EventSystem", root);

			// The burning building: six windows (three columns, two rows), each with a fire, or the person to help.
			FiresScript[] fires = new FiresScript[6];
			GameObject[] people = new GameObject[6];
			for (int i = 0; i < fires.Length; i++)
			{
				// x is -4, -1 or 2 by column and y is 1.6 or -1.6 by row; for example, i = 5 gives
				// (2, -1.6). The fire and the person of one window share this point.
				float x = -4f + 3f * (i % 3), y = i < 3 ? 1.6f : -1.6f;
				GameObject fire = Obj("Fires" + (i + 1), root, "Fires", x, y);
				fire.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.2f);
				FiresScript script = fire.AddComponent<FiresScript>();
				// The loop runs over the length FiresScript gives its own Fire array and fills
				// each slot with the Animator of a separate flame child, such as Fire2Flame1 for i
				// = 1, f = 0.
				for (int f = 0; f < script.Fire.Length; f++)
				{
					GameObject flame = Obj("Fire" + (i + 1) + "Flame" + (f + 1), fire);
					flame.AddComponent<SpriteRenderer>();
					script.Fire[f] = flame.AddComponent<Animator>();
				}
				Fill(script, new string[0]);
				fires[i] = script;

				// The person's window is a separate parent at the same spot as the fire, not a
				// child of the fire object.
				GameObject window = Obj("Person" + (i + 1), root, null, x, y);
				GameObject person = Obj("HelpPerson" + (i + 1), window, "HelpPerson");
				person.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.2f);
				GameObject bubble = Obj("BubbleChatScale", person);
				Obj("HelpText", Obj("BubbleChat", bubble)).AddComponent<TextMesh>().text = "Help!!!";
				people[i] = person;
			}
			for (int i = 0; i < 3; i++)
			{
				// There is one cloud per column, at the columns' x values (-4, -1, 2) and above
				// both rows at y 3; its ID runs 0 to 2 with i.
				GameObject smoke = Obj("Smoke" + (i + 1), root, null, -4f + 3f * i, 3f);
				smoke.AddComponent<Animator>();
				smoke.AddComponent<SmokeScript>().ID = i;
			}

			// The extra argument sets up SoundSrc, which must reach at least index 2 for the Play
			// call below.
			FireFighterAudioScript audio = Add<FireFighterAudioScript>(Obj("FireFighterAudio", root), "SoundSrc:4");
			audio.MusicSrc.Play();
			audio.SoundSrc[2].Play();

			GameObject uiObj = Obj("FireFighterUI", root);
			// The aiming box is made under the UI object at (-1, 0) with a 0.6 by 0.6 collider,
			// before the UI manager exists, so the manager can be handed its Animator at once.
			GameObject target = Obj("TargetBlackBox", uiObj, "Center", -1f, 0f);
			target.AddComponent<Animator>();
			target.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
			// The water is a body with a 0.5 by 0.5 trigger box at the lower left (-5.5, -2.8).
			GameObject water = Obj("Water", root, null, -5.5f, -2.8f);
			water.AddComponent<Rigidbody2D>();
			BoxCollider2D spray = water.AddComponent<BoxCollider2D>();
			spray.size = new Vector2(0.5f, 0.5f);
			spray.isTrigger = true;

			FireFighterUIManager ui = uiObj.AddComponent<FireFighterUIManager>();
			ui.TargetBlackBox = target.GetComponent<Animator>();
			QuestionPanel(ui, uiObj);
			DescriptionPanel(ui, uiObj, "DescriptionText", "Fire! Put out the fires in the building before the time is up.");
			HowToPlayAnimation(ui, uiObj);
			GameOverPanel(ui, uiObj);
			ui.Water = water.AddComponent<WaterCaliber>();
			// fires[0] is the upper-left window at (-4, 1.6).
			ui.TutorialFire = fires[0];
			PauseMenu(ui, uiObj);
			Fill(ui, new string[0]);
			NextButtons(ui, "NextBtn", "ClickNextBtn");

			// added after the UI manager: its Start sets the sliders, whose ChangeSound reads the manager that the UI's Start finds
			root.AddComponent<TemplateGameManager>();
			FireFighterMinigameScript game = root.AddComponent<FireFighterMinigameScript>();
			game.UiManager = ui;
			game.AudioManager = audio;
			// Fires and Characters keep the same index order, so fires[i] and people[i] are the
			// fire and the person of one window.
			game.Fires = fires;
			game.Characters = people;
		}
	}
}
