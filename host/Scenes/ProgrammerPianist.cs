// Stands in for the ProgrammerMinigame and PianisMinigame scene files.
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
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
				// The left area is at x -9.3 and the right at 0.65, both at z 1. ID 0 is the left
				// code and ID 1 the right.
				GameObject area = Obj(sides[i], codes, null, i == 0 ? -9.3f : 0.65f, -4.9f, 1f);
				area.AddComponent<BoxCollider2D>().size = new Vector2(6f, 7f);
				area.AddComponent<WrongClickScript>().ID = i;
			}
			Transform[] left = new Transform[3], right = new Transform[3];
			for (int i = 0; i < 3; i++)
			{
				// Each difference has a button on both codes, and the two share an ID from 0 to 2.
				left[i] = DifferenceButton(codes, "LeftButton" + (i + 1), i);
				right[i] = DifferenceButton(codes, "RightButton" + (i + 1), i);
			}

			ProgrammerAudioManager audio = Add<ProgrammerAudioManager>(Obj("ProgrammerAudio", root));
			audio.MusicSrc.Play();

			// The UI manager starts before the game manager: its Start hides the differences, then SetGame(0) shows them
			// for the tutorial.
			GameObject uiObj = Obj("ProgrammerUI", root);
			ProgrammerUIManager ui = uiObj.AddComponent<ProgrammerUIManager>();
			QuestionPanel(ui, uiObj);
			DescriptionPanel(ui, uiObj, "DescriptionText", "A programmer checks the code: find the three places where the right code differs from the left one.");
			HowToPlayAnimation(ui, uiObj);
			ui.TimerUI = Obj("TimerUI", uiObj).AddComponent<Text>();
			ui.RightUI = Obj("RightUI", uiObj).AddComponent<Text>();
			ui.WrongUI = Obj("WrongUI", uiObj).AddComponent<Text>();
			GameOverPanel(ui, uiObj);
			PauseMenu(ui, uiObj);
			// The previews go in order Code1 to Code3.
			ui.Code = previews;
			ui.LeftButtonPos = left;
			ui.RightButtonPos = right;
			Fill(ui, new string[0]);
			NextButtons(ui, "NextBtn", "ClickNextBtn");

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
			// Sign1 and Sign2 sit under Mark, the button's first child.
			Obj("Sign1", mark).AddComponent<Animator>();
			Obj("Sign2", mark).AddComponent<Animator>();
			return button.transform;
		}

		// The pianist's song: a tone every 0.8 s on the keys Q W E W ..., the first on its key 2 s after the game
		// starts (tones fall 6 units a second), the last 31.6 s after, before the 33 s are over. The keys are at the
		// height where the tutorial tone stops (ToneScript: -3.29).
		const float ToneFirst = 2f, ToneEvery = 0.8f, KeyY = -3.29f;
		/// <summary>
		/// The keys repeat 1 2 3 2, that is Q W E W.
		/// </summary>
		static readonly int[] Song = { 1, 2, 3, 2 };
		/// <summary>
		/// Tone1 starts 12 units (2 s) above the keys, at y 8.71. Tone38 starts at 2 + 0.8 × 37 =
		/// 31.6 s, at y 186.31.
		/// </summary>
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
				// Button1 to Button3, tagged Button, at x -2, 0 and 2.
				GameObject key = Obj("Button" + (i + 1), piano, "Button", KeyX(i + 1), KeyY, -1f);
				key.AddComponent<SpriteRenderer>();
				key.AddComponent<BoxCollider2D>();
				Obj("Aura", key).AddComponent<Animator>();
				keyTexts[i] = Obj("Key", key).AddComponent<TextMesh>();
				keyTexts[i].text = keys[i];
				key.AddComponent<ButtonToneScript>();
			}
			// Eight units wide under all three keys, at y -6, below the keys at -3.29.
			GameObject boundary = Obj("Boundary", piano, "Boundary", 0f, -6f);
			boundary.AddComponent<BoxCollider2D>().size = new Vector2(8f, 1f);
			for (int k = 0; k < ToneCount; k++)
			{
				int key = Song[k % Song.Length];
				Tone(piano, "Tone" + (k + 1), key, KeyY + 6f * (ToneFirst + ToneEvery * k));
			}
			// The tutorial tone is over W at y 6.34, 9.63 units above the keys.
			ToneScript tutorialTone = Tone(piano, "TutorialTone", 2, 6.34f);

			PianistAudioManager audio = Add<PianistAudioManager>(Obj("PianistAudio", root));
			audio.MusicSrc.Play();

			GameObject uiObj = Obj("PianistUI", root);
			PianistUIManager ui = uiObj.AddComponent<PianistUIManager>();
			QuestionPanel(ui, uiObj);
			DescriptionPanel(ui, uiObj, "DescriptionText", "A pianist plays the tones as they reach the keys: press Q, W or E (or click the key) when a tone is on it.");
			HowToPlayAnimation(ui, uiObj);
			ui.TxtTimer = Obj("TxtTimer", uiObj).AddComponent<Text>();
			ui.TxtScore = Obj("TxtScore", uiObj).AddComponent<Text>();
			ui.TxtCombo = Obj("TxtCombo", uiObj).AddComponent<Text>();
			GameObject alert = Obj("AlertObj", uiObj);
			alert.AddComponent<Image>();
			ui.AlertObj = alert.AddComponent<Animator>();
			GameOverPanel(ui, uiObj);
			PauseMenu(ui, uiObj);
			ui.TutorialTone = tutorialTone;
			ui.TextBtn = keyTexts;
			Fill(ui, new string[0]);
			NextButtons(ui, "NextBtn", "ClickNextBtn");

			root.AddComponent<TemplateGameManager>();
			PianistMinigameManager game = root.AddComponent<PianistMinigameManager>();
			game.UiManager = ui;
			game.AudioManager = audio;
		}

		static float KeyX(int key)
		{
			// Key 1, 2 and 3 sit at x -2, 0 and 2.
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
			// The tone names the key object it must be played on, Button1 to Button3.
			script.RightButton = "Button" + key;
			return script;
		}
	}
}
