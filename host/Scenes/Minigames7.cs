// Stands in for the TeacherMinigame and FireFighterMinigame scene files (jobs 25 and 26).
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
		/// <summary>The question panel: its "Description" text (which the scripts rewrite) and its Yes/No buttons.</summary>
		static void QuestionPanel(GameObject question, MonoBehaviour ui)
		{
			Label(question, "Description", "Do you want to learn how to play?");
			Wire(Obj("YesBtn", question), ui, "ClickYesQuestionButton");
			Wire(Obj("NoBtn", question), ui, "ClickNoQuestionButton");
		}

		/// <summary>The game over panel with its texts and the take reward button.</summary>
		static GameObject GameOverPanel(GameObject parent, MonoBehaviour ui)
		{
			GameObject panel = Obj("GameOverObj", parent);
			Obj("GameOverTitle", panel).AddComponent<Text>();
			Obj("GameOverDescription", panel).AddComponent<Text>();
			Obj("GameOverReward", panel).AddComponent<Text>();
			Wire(Obj("TakeRewardBtn", panel), ui, "ClickTakeReward");
			return panel;
		}

		/// <summary>The pause button, and the pause menu with the volume sliders and the back button.</summary>
		static void PauseMenu(GameObject parent, MonoBehaviour ui, Slider music, Slider sound)
		{
			Wire(Obj("PauseBtn", parent), ui, "ClickPauseBtn");
			GameObject menu = Obj("PauseMenuUI", parent);
			menu.AddComponent<Animator>();
			music.transform.SetParent(menu.transform);
			sound.transform.SetParent(menu.transform);
			SliderTo(music, ui, "ChangeSound");
			SliderTo(sound, ui, "ChangeSound");
			Wire(Obj("BackPauseBtn", menu), ui, "ClickBackPauseBtn");
		}

		static Slider NewSlider(GameObject parent, string name)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<Image>();
			return go.AddComponent<Slider>();
		}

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
				GameObject desk = Obj("Student" + (i + 1), root, null, -3f + 3f * (i % 3), i < 3 ? 1.5f : -1.5f);
				GameObject student = Obj("Character", desk);
				student.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 2f);
				GameObject head = Obj("CharacterHeadNormal", student);
				Obj("CharacterMouth", head).AddComponent<Animator>();
				Label(Obj("CharacterHeadSleepy", student), "Sleeping", "Student" + (i + 1) + " Zzz");
				students[i] = student.AddComponent<TeacherMinigameCharacterScript>();
			}

			TeacherAudioScript audio = Add<TeacherAudioScript>(Obj("TeacherAudio", root));
			audio.MusicSrc.Play();

			GameObject uiObj = Obj("TeacherUI", root);
			GameObject question = Obj("Question", uiObj);
			GameObject description = Obj("Description", uiObj);
			Label(description, "DescriptionText", "Your students learn while they are awake. Keep them awake until the time is up.");
			TeacherPopUpUiScript ui = uiObj.AddComponent<TeacherPopUpUiScript>();
			ui.Question = question;
			ui.Description = description;
			ui.GameOverObj = GameOverPanel(uiObj, ui);
			ui.GameOverTitle = ui.GameOverObj.transform.FindChild("GameOverTitle").GetComponent<Text>();
			ui.GameOverDescription = ui.GameOverObj.transform.FindChild("GameOverDescription").GetComponent<Text>();
			ui.GameOverReward = ui.GameOverObj.transform.FindChild("GameOverReward").GetComponent<Text>();
			ui.SliderMusic = NewSlider(uiObj, "SliderMusic");
			ui.SliderSound = NewSlider(uiObj, "SliderSound");
			PauseMenu(uiObj, ui, ui.SliderMusic, ui.SliderSound);
			ui.PauseMenuUI = uiObj.transform.FindChild("PauseMenuUI").GetComponent<Animator>();
			Fill(ui, new string[0]);
			ui.SampleChar = students[1];
			QuestionPanel(question, ui);
			Wire(Obj("NextBtnDescription", description), ui, "ClickNextBtnDescription");
			for (int i = 1; i <= 7; i++) Wire(Field<GameObject>(ui, "NextButton" + i), ui, "ClickNextButton" + i);

			root.AddComponent<TemplateGameManager>();
			TeacherMinigameScript game = root.AddComponent<TeacherMinigameScript>();
			game.UiManager = ui;
			game.AudioManager = audio;
			game.Character = students;
		}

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
				float x = -4f + 3f * (i % 3), y = i < 3 ? 1.6f : -1.6f;
				GameObject fire = Obj("Fires" + (i + 1), root, "Fires", x, y);
				fire.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.2f);
				FiresScript script = fire.AddComponent<FiresScript>();
				for (int f = 0; f < script.Fire.Length; f++)
				{
					GameObject flame = Obj("Fire" + (i + 1) + "Flame" + (f + 1), fire);
					flame.AddComponent<SpriteRenderer>();
					script.Fire[f] = flame.AddComponent<Animator>();
				}
				Fill(script, new string[0]);
				fires[i] = script;

				GameObject window = Obj("Person" + (i + 1), root, null, x, y);
				GameObject person = Obj("HelpPerson" + (i + 1), window, "HelpPerson");
				person.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.2f);
				GameObject bubble = Obj("BubbleChatScale", person);
				Obj("HelpText", Obj("BubbleChat", bubble)).AddComponent<TextMesh>().text = "Help!!!";
				people[i] = person;
			}
			for (int i = 0; i < 3; i++)
			{
				GameObject smoke = Obj("Smoke" + (i + 1), root, null, -4f + 3f * i, 3f);
				smoke.AddComponent<Animator>();
				smoke.AddComponent<SmokeScript>().ID = i;
			}

			FireFighterAudioScript audio = Add<FireFighterAudioScript>(Obj("FireFighterAudio", root), "SoundSrc:4");
			audio.MusicSrc.Play();
			audio.SoundSrc[2].Play();

			GameObject uiObj = Obj("FireFighterUI", root);
			GameObject target = Obj("TargetBlackBox", uiObj, "Center", -1f, 0f);
			target.AddComponent<Animator>();
			target.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
			GameObject water = Obj("Water", root, null, -5.5f, -2.8f);
			water.AddComponent<Rigidbody2D>();
			BoxCollider2D spray = water.AddComponent<BoxCollider2D>();
			spray.size = new Vector2(0.5f, 0.5f);
			spray.isTrigger = true;
			GameObject question = Obj("Question", uiObj);
			GameObject description = Obj("Description", uiObj);
			Label(description, "DescriptionText", "Fire! Put out the fires in the building before the time is up.");
			GameObject explain = Obj("HowToPlayAnimationDescription", uiObj);
			explain.AddComponent<Animator>();

			FireFighterUIManager ui = uiObj.AddComponent<FireFighterUIManager>();
			ui.TargetBlackBox = target.GetComponent<Animator>();
			ui.Question = question;
			ui.Description = description;
			ui.HowToPlayAnimationDescription = explain.GetComponent<Animator>();
			ui.TxtAnimationDescription = Obj("TxtAnimationDescription", explain).AddComponent<Text>();
			ui.GameOverObj = GameOverPanel(uiObj, ui);
			ui.GameOverTitle = ui.GameOverObj.transform.FindChild("GameOverTitle").GetComponent<Text>();
			ui.GameOverDescription = ui.GameOverObj.transform.FindChild("GameOverDescription").GetComponent<Text>();
			ui.GameOverReward = ui.GameOverObj.transform.FindChild("GameOverReward").GetComponent<Text>();
			ui.Water = water.AddComponent<WaterCaliber>();
			ui.TutorialFire = fires[0];
			ui.SliderMusic = NewSlider(uiObj, "SliderMusic");
			ui.SliderSound = NewSlider(uiObj, "SliderSound");
			PauseMenu(uiObj, ui, ui.SliderMusic, ui.SliderSound);
			ui.PauseMenuUI = uiObj.transform.FindChild("PauseMenuUI").GetComponent<Animator>();
			Fill(ui, new string[0]);
			QuestionPanel(question, ui);
			Wire(Obj("NextBtn", description), ui, "ClickNextButton");
			for (int i = 1; i <= 5; i++) Wire(Field<GameObject>(ui, "NextBtn" + i), ui, "ClickNextBtn" + i);

			// added after the UI manager: its Start sets the sliders, whose ChangeSound reads the manager that the UI's Start finds
			root.AddComponent<TemplateGameManager>();
			FireFighterMinigameScript game = root.AddComponent<FireFighterMinigameScript>();
			game.UiManager = ui;
			game.AudioManager = audio;
			game.Fires = fires;
			game.Characters = people;
		}
	}
}
