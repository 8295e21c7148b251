// Stands in for the ProgrammerMinigame and PianisMinigame scene files (jobs 27 and 28).
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
		/// <summary>The parts both of these minigames' UI managers share: question, description, game over, pause.</summary>
		static class Work8
		{
			public static GameObject Question(GameObject parent, MonoBehaviour ui)
			{
				GameObject question = Obj("Question", parent);
				Label(question, "Description", "Do you want to learn how to play?");
				Wire(Obj("YesBtn", question), ui, "ClickYesQuestionButton");
				Wire(Obj("NoBtn", question), ui, "ClickNoQuestionButton");
				return question;
			}

			public static GameObject Description(GameObject parent, MonoBehaviour ui, string text)
			{
				GameObject description = Obj("Description", parent);
				Label(description, "DescriptionText", text);
				Wire(Obj("NextBtn", description), ui, "ClickNextButton");
				return description;
			}

			public static GameObject GameOver(GameObject parent, MonoBehaviour ui, out Text title, out Text description, out Text reward)
			{
				GameObject panel = Obj("GameOverObj", parent);
				title = Obj("GameOverTitle", panel).AddComponent<Text>();
				description = Obj("GameOverDescription", panel).AddComponent<Text>();
				reward = Obj("GameOverReward", panel).AddComponent<Text>();
				Wire(Obj("TakeRewardBtn", panel), ui, "ClickTakeReward");
				return panel;
			}

			/// <summary>The pause button, and the pause menu with the volume sliders and its back button.</summary>
			public static Animator Pause(GameObject parent, MonoBehaviour ui, out Slider music, out Slider sound)
			{
				Wire(Obj("PauseBtn", parent), ui, "ClickPauseBtn");
				GameObject menu = Obj("PauseMenuUI", parent);
				music = SliderTo(Slider(menu, "SliderMusic"), ui, "ChangeSound");
				sound = SliderTo(Slider(menu, "SliderSound"), ui, "ChangeSound");
				Wire(Obj("BackPauseBtn", menu), ui, "ClickBackPauseBtn");
				return menu.AddComponent<Animator>();
			}

			static Slider Slider(GameObject parent, string name)
			{
				GameObject go = Obj(name, parent);
				go.AddComponent<Image>();
				return go.AddComponent<Slider>();
			}

			/// <summary>The typed tutorial text, on the panel that shows it.</summary>
			public static Animator Explain(GameObject parent, out Text text)
			{
				GameObject explain = Obj("HowToPlayAnimationDescription", parent);
				text = Obj("TxtAnimationDescription", explain).AddComponent<Text>();
				return explain.AddComponent<Animator>();
			}
		}

		[Scene("ProgrammerMinigame")]
		static void ProgrammerMinigame()
		{
			GameObject root = Obj("ProgrammerMinigame", null, "ProgrammerMinigameManager");
			MainCamera(root);
			Obj("EventSystem", root);

			// The two codes side by side: the correct one on the left, the wrong one on the right, with three differences
			// (placed by SetGame at z 0). A click on a code that misses them lands on that code's wrong area behind.
			GameObject codes = Obj("Codes", root);
			GameObject[] previews = new GameObject[3];
			for (int i = 0; i < previews.Length; i++) previews[i] = Obj("Code" + (i + 1), codes);
			string[] sides = { "LeftCode", "RightCode" };
			for (int i = 0; i < sides.Length; i++)
			{
				GameObject area = Obj(sides[i], codes, null, i == 0 ? -9.3f : 0.65f, -4.9f, 1f);
				area.AddComponent<BoxCollider2D>().size = new Vector2(6f, 7f);
				area.AddComponent<WrongClickScript>().ID = i;
			}
			Transform[] left = new Transform[3], right = new Transform[3];
			for (int i = 0; i < 3; i++)
			{
				left[i] = DifferenceButton(codes, "LeftButton" + (i + 1), i);
				right[i] = DifferenceButton(codes, "RightButton" + (i + 1), i);
			}

			ProgrammerAudioManager audio = Add<ProgrammerAudioManager>(Obj("ProgrammerAudio", root));
			audio.MusicSrc.Play();

			// The UI manager sits on the root: its ChangeSound reads the TemplateGameManager from its own object. It
			// starts before the game manager: its Start hides the differences, then SetGame(0) shows them for the tutorial.
			GameObject uiObj = Obj("ProgrammerUI", root);
			ProgrammerUIManager ui = root.AddComponent<ProgrammerUIManager>();
			ui.Question = Work8.Question(uiObj, ui);
			ui.Description = Work8.Description(uiObj, ui, "A programmer checks the code: find the three places where the right code differs from the left one.");
			ui.HowToPlayAnimationDescription = Work8.Explain(uiObj, out ui.TxtAnimationDescription);
			ui.TimerUI = Obj("TimerUI", uiObj).AddComponent<Text>();
			ui.RightUI = Obj("RightUI", uiObj).AddComponent<Text>();
			ui.WrongUI = Obj("WrongUI", uiObj).AddComponent<Text>();
			ui.GameOverObj = Work8.GameOver(uiObj, ui, out ui.GameOverTitle, out ui.GameOverDescription, out ui.GameOverReward);
			ui.PauseMenuUI = Work8.Pause(uiObj, ui, out ui.SliderMusic, out ui.SliderSound);
			ui.Code = previews;
			ui.LeftButtonPos = left;
			ui.RightButtonPos = right;
			Fill(ui, new string[0]);
			for (int i = 1; i <= 12; i++) Wire(Field<GameObject>(ui, "NextBtn" + i), ui, "ClickNextBtn" + i);

			root.AddComponent<TemplateGameManager>();
			ProgrammerMinigameManager game = root.AddComponent<ProgrammerMinigameManager>();
			game.UiManager = ui;
			game.AudioManager = audio;
		}

		/// <summary>A difference on one of the codes: its collider above the wrong area, and the two marks under its first child.</summary>
		static Transform DifferenceButton(GameObject codes, string name, int id)
		{
			GameObject button = Obj(name, codes);
			button.AddComponent<BoxCollider2D>();
			button.AddComponent<DifferentButtonScript>().ID = id;
			GameObject mark = Obj("Mark", button);
			Obj("Sign1", mark).AddComponent<Animator>();
			Obj("Sign2", mark).AddComponent<Animator>();
			return button.transform;
		}

		// The pianist's song: a tone every 0.8 s on the keys Q W E W ..., the first on its key 2 s after the game
		// starts (tones fall 6 units a second), the last 31.6 s after, before the 33 s are over. The keys are at the
		// height where the tutorial tone stops (ToneScript: -3.29).
		const float ToneFirst = 2f, ToneEvery = 0.8f, KeyY = -3.29f;
		static readonly int[] Song = { 1, 2, 3, 2 };
		const int ToneCount = 38;

		[Scene("PianisMinigame")]
		static void PianisMinigame()
		{
			GameObject root = Obj("PianisMinigame", null, "PianistMinigameManager");
			MainCamera(root);
			Obj("EventSystem", root);

			// The keys Q, W, E side by side; the tones fall onto them; the boundary below takes the tones missed.
			GameObject piano = Obj("Piano", root);
			TextMesh[] keyTexts = new TextMesh[3];
			string[] keys = { "Q", "W", "E" };
			for (int i = 0; i < 3; i++)
			{
				GameObject key = Obj("Button" + (i + 1), piano, "Button", KeyX(i + 1), KeyY, -1f);
				key.AddComponent<SpriteRenderer>();
				key.AddComponent<BoxCollider2D>();
				Obj("Aura", key).AddComponent<Animator>();
				keyTexts[i] = Obj("Key", key).AddComponent<TextMesh>();
				keyTexts[i].text = keys[i];
				key.AddComponent<ButtonToneScript>();
			}
			GameObject boundary = Obj("Boundary", piano, "Boundary", 0f, -6f);
			boundary.AddComponent<BoxCollider2D>().size = new Vector2(8f, 1f);
			for (int k = 0; k < ToneCount; k++)
			{
				int key = Song[k % Song.Length];
				Tone(piano, "Tone" + (k + 1), key, KeyY + 6f * (ToneFirst + ToneEvery * k));
			}
			ToneScript tutorialTone = Tone(piano, "TutorialTone", 2, 6.34f);

			PianistAudioManager audio = Add<PianistAudioManager>(Obj("PianistAudio", root));
			audio.MusicSrc.Play();

			// The UI manager sits on the root: its ChangeSound reads the TemplateGameManager from its own object.
			GameObject uiObj = Obj("PianistUI", root);
			PianistUIManager ui = root.AddComponent<PianistUIManager>();
			ui.Question = Work8.Question(uiObj, ui);
			ui.Description = Work8.Description(uiObj, ui, "A pianist plays the tones as they reach the keys: press Q, W or E (or click the key) when a tone is on it.");
			ui.HowToPlayAnimationDescription = Work8.Explain(uiObj, out ui.TxtAnimationDescription);
			ui.TxtTimer = Obj("TxtTimer", uiObj).AddComponent<Text>();
			ui.TxtScore = Obj("TxtScore", uiObj).AddComponent<Text>();
			ui.TxtCombo = Obj("TxtCombo", uiObj).AddComponent<Text>();
			GameObject alert = Obj("AlertObj", uiObj);
			alert.AddComponent<Image>();
			ui.AlertObj = alert.AddComponent<Animator>();
			ui.GameOverObj = Work8.GameOver(uiObj, ui, out ui.GameOverTitle, out ui.GameOverDescription, out ui.GameOverReward);
			ui.PauseMenuUI = Work8.Pause(uiObj, ui, out ui.SliderMusic, out ui.SliderSound);
			ui.TutorialTone = tutorialTone;
			ui.TextBtn = keyTexts;
			Fill(ui, new string[0]);
			for (int i = 1; i <= 9; i++) Wire(Field<GameObject>(ui, "NextBtn" + i), ui, "ClickNextBtn" + i);

			root.AddComponent<TemplateGameManager>();
			PianistMinigameManager game = root.AddComponent<PianistMinigameManager>();
			game.UiManager = ui;
			game.AudioManager = audio;
		}

		static float KeyX(int key)
		{
			return 2f * (key - 2);
		}

		/// <summary>A tone above its key: it falls onto the key (a trigger) and sounds when played.</summary>
		static ToneScript Tone(GameObject piano, string name, int key, float y)
		{
			GameObject tone = Obj(name, piano, "Tone", KeyX(key), y);
			tone.AddComponent<SpriteRenderer>();
			tone.AddComponent<Rigidbody2D>();
			tone.AddComponent<BoxCollider2D>().isTrigger = true;
			tone.AddComponent<AudioSource>();
			Obj("Particle System", tone).AddComponent<ParticleSystem>();
			ToneScript script = tone.AddComponent<ToneScript>();
			script.RightButton = "Button" + key;
			return script;
		}
	}
}
