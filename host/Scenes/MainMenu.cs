// Stands in for the SplashScreen and MainMenu scene files.
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Tagged MainCamera so that Camera.main finds it; CreateAvatarManager.ClickNextBtn turns
		/// this AudioListener off.
		/// </summary>
		static Camera MainCamera(GameObject parent, float x = 0f)
		{
			GameObject cam = Obj("Main Camera", parent, "MainCamera", x, 0f, -10f);
			cam.AddComponent<AudioListener>();
			cam.AddComponent<Animator>();
			return cam.AddComponent<Camera>();
		}

		static Text Label(GameObject parent, string name, string text)
		{
			Text label = Obj(name, parent).AddComponent<Text>();
			label.text = text;
			return label;
		}

		[Scene("SplashScreen")]
		static void SplashScreen()
		{
			GameObject root = Obj("SplashScreen");
			MainCamera(root);
			GameObject clock = Obj("ClockObj", root);
			Obj("Niddle2", clock);
			Label(Obj("NorladorLogo", root), "NorladorText", "Norlador");
			Label(Obj("EvteViaLogo", root), "EvteViaText", "EvteVia");
			SplashScreenScript splash = root.AddComponent<SplashScreenScript>();
			splash.ClockObj = clock;
			// These are found by name among the objects just built.
			splash.NorladorLogo = GameObject.Find("NorladorLogo");
			splash.EvteViaLogo = GameObject.Find("EvteViaLogo");
			// With no lengths given, Fill only gives placeholders to public fields that are still
			// empty, so the clock and logos set above are left as they are.
			Fill(splash, new string[0]);
		}

		[Scene("MainMenu")]
		static void MainMenu()
		{
			// CreateAvatarManager.Start looks up the MainMenuObj tag to read the volumes, then
			// destroys this whole root.
			GameObject root = Obj("MainMenu", null, "MainMenuObj");
			root.AddComponent<DatabaseManager>();
			CreateAvatarAudioManager audio = Add<CreateAvatarAudioManager>(Obj("MainMenuAudio", root));
			audio.MusicSrc.Play();

			MainmenuUiManager ui = Add<MainmenuUiManager>(Obj("MainMenuUI", root));
			ui.SettingObj.SetActive(false);
			Label(ui.MainMenuUIObj, "Title", "Dream Life");
			ui.ContinueBtn.transform.SetParent(ui.MainMenuUIObj.transform);
			ui.ContinueBtn.interactable = false;
			Wire(ui.ContinueBtn.gameObject, ui, "ClickContinueGameBtn");
			Label(ui.PlayMenuUIObj, "TxtNewGameQuestion", "Start a new game? Your saved game will be lost.");
			// Both sliders call one method; SliderTo passes the slider's value only if
			// ChangeSoundSetting takes a parameter.
			SliderTo(ui.SliderMusic, ui, "ChangeSoundSetting");
			SliderTo(ui.SliderSound, ui, "ChangeSoundSetting");

			MainMenuManager manager = root.AddComponent<MainMenuManager>();
			manager.AudioManager = audio;
			manager.UIManager = ui;

			// The gear's collider lets CameraPrototypeScript, added to the camera below, send it
			// touches; at z -5 it is nearer the camera (z -10) than the root at z 0.
			GameObject gear = Obj("SettingButton", root, null, 5f, 3f, -5f);
			gear.AddComponent<BoxCollider>();
			gear.AddComponent<SettingButtonScript>();

			Camera cam = MainCamera(root);
			cam.gameObject.AddComponent<CameraPrototypeScript>();
			Obj("EventSystem", root);
		}
	}
}
