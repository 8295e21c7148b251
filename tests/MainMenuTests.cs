// The splash screen and the main menu, played through the host.
using UnityEngine;
using Xunit;

namespace DreamLife.Tests
{
	public class MainMenuTests
	{
		/// <summary>
		/// Eight seconds of host time carry a fresh start past both logos to the main menu, so each
		/// test on a new Play begins its commands with it.
		/// </summary>
		const string ToMenu = "wait 8";

		static Play WithSave()
		{
			Play play = Play.Continue(("CurrArea", "BlockA"), ("Money", 321));
			// Play.Continue leaves the game in play, so quitting and confirming with Yes brings it
			// back to the menu while CurrArea and Money stay stored.
			play.Do("press ClickQuitBtn\nwait 1\npress ClickYesBtnQuitUI\nwait 2");
			return play;
		}

		[Fact]
		public void StartShowsBothLogosThenTheMenu()
		{
			using Play play = new Play();
			// The first logo is looked for in Output, because only the constructor's start has
			// printed anything at this point; Do then returns just the text printed by its own
			// commands.
			Assert.Contains("NorladorText: Norlador", play.Output);
			string menu = play.Do("wait 4.5\n" + ToMenu);
			Assert.Contains("EvteViaText: EvteVia", menu);
			Assert.Contains("scene loaded: MainMenu", menu);
			Assert.Equal("MainMenuMode", play.Get("MainMenuManager.Status"));
			Assert.True((bool)play.Get("MainmenuUiManager.IsBtnEnable"));
		}

		[Fact]
		public void NewGameWithoutASaveGoesStraightToCreateAvatar()
		{
			using Play play = new Play();
			string output = play.Do(ToMenu + "\npress ClickNewGameBtn\nwait 2");
			Assert.Contains("LoadingBackground ~ FadeIn", output);
			Assert.Contains("scene loaded: CreateAvatar", output);
		}

		[Fact]
		public void NewGameOverASaveAsksFirstThenDeletesTheSave()
		{
			using Play play = WithSave();
			Assert.True((bool)play.Get("MainMenuManager.IsContinue"));
			play.Do("press ClickNewGameBtn\nwait 2");
			// With a save present, New Game opens the PlayMenuMode question instead of loading
			// CreateAvatar.
			Assert.Equal("PlayMenuMode", play.Get("MainMenuManager.Status"));
			play.Do("press ClickNoNewGameBtn\nwait 2");
			Assert.Equal("MainMenuMode", play.Get("MainMenuManager.Status"));
			// PlayerPrefs is read directly, since Play.Continue pointed PlayerPrefs.FilePath at
			// the file this game was started on.
			Assert.Equal("BlockA", PlayerPrefs.GetString("CurrArea", ""));

			Assert.Contains("scene loaded: CreateAvatar", play.Do("press ClickNewGameBtn\nwait 2\npress ClickYesNewGameBtn\nwait 2"));
			// Confirming with Yes loads CreateAvatar and removes CurrArea, so the save is gone.
			Assert.False(PlayerPrefs.HasKey("CurrArea"));
		}

		[Fact]
		public void ContinueDoesNothingWithoutASave()
		{
			using Play play = new Play();
			Assert.Contains("ContinueBtn is not interactable", play.Do(ToMenu + "\npress ClickContinueGameBtn\nwait 2"));
			Assert.Equal("MainMenuMode", play.Get("MainMenuManager.Status"));
		}

		[Fact]
		public void SettingsVolumesAreSavedAndComeBackAtTheNextStart()
		{
			using Play play = new Play();
			// The music volume is read back from the audio source itself, not only from the
			// slider.
			play.Do(ToMenu + "\npress ClickSettingBtn\nwait 2\nslide SliderMusic 0.25\nslide SliderSound 0.5\nwait 0.1");
			Assert.Equal(0.25f, play.Get("CreateAvatarAudioManager.MusicSrc.volume"));
			play.Do("press ClickBackSettingToMainMenuBtn\nwait 2");
			Assert.Equal("MainMenuMode", play.Get("MainMenuManager.Status"));

			using Play again = play.Restart();
			again.Do(ToMenu);
			Assert.Equal(0.25f, again.Get("MainmenuUiManager.SliderMusic.value"));
			Assert.Equal(0.5f, again.Get("CreateAvatarAudioManager.SoundSrc.0.volume"));
		}

		[Fact]
		public void TheSettingsGearOverASaveKeepsTheSave()
		{
			using Play play = WithSave();
			// The gear is reached by a touch on SettingButton rather than the click method, and
			// Escape leaves the settings.
			play.Do("touch SettingButton tap\nwait 2");
			Assert.Equal("SettingMenuMode", play.Get("MainMenuManager.Status"));
			play.Do("slide SliderMusic 0.5\nkey Escape tap\nwait 2");
			Assert.Equal("MainMenuMode", play.Get("MainMenuManager.Status"));
			// The new music volume is stored while both save keys written by WithSave keep their
			// values.
			Assert.Equal(0.5f, PlayerPrefs.GetFloat("VolumeMusic", 1f));
			Assert.Equal("BlockA", PlayerPrefs.GetString("CurrArea", ""));
			Assert.Equal(321, PlayerPrefs.GetInt("Money", 0));
		}

		[Fact]
		public void CreditsScrollAndGoBack()
		{
			using Play play = new Play();
			play.Do(ToMenu + "\npress ClickCreditsBtn\nwait 2");
			Assert.Equal("CreditsMenuMode", play.Get("MainMenuManager.Status"));
			// The credits position is sampled before and after one second; a larger y means the
			// content scrolled up.
			float y = ((Vector3)play.Get("MainmenuUiManager.CreditsContent.localPosition")).y;
			play.Do("wait 1");
			Assert.True(((Vector3)play.Get("MainmenuUiManager.CreditsContent.localPosition")).y > y);
			play.Do("key Escape tap\nwait 2");
			Assert.Equal("MainMenuMode", play.Get("MainMenuManager.Status"));
		}

		[Fact]
		public void QuitAsksThenEndsTheProgram()
		{
			using Play play = new Play();
			play.Do(ToMenu + "\npress ClickQuitBtn\nwait 1.2");
			Assert.Equal("QuitMenuMode", play.Get("MainMenuManager.Status"));
			play.Do("press ClickNoQuitBtn\nwait 1.2");
			Assert.Equal("MainMenuMode", play.Get("MainMenuManager.Status"));
			// Output holds everything printed so far, so this shows the No answer never quit.
			Assert.DoesNotContain("application quit", play.Output);
			Assert.Contains("application quit", play.Do("key Escape tap\nwait 1.2\nkey Escape tap"));
		}

		[Fact]
		public void ShareShowsTheButtonsAndOpensALink()
		{
			using Play play = new Play();
			play.Do(ToMenu + "\npress ClickShareBtn");
			Assert.Equal("ShareMode", play.Get("MainMenuManager.Status"));
			// Each share button is checked only by the url prefix the host prints when asked to
			// open a link.
			Assert.Contains("open url: https://twitter.com/intent/tweet?text=", play.Do("press ClickTwitterBtn"));
			Assert.Contains("open url: https://www.facebook.com/sharer/sharer.php", play.Do("press ClickFacebookBtn"));
			// A second press on the share button closes it and returns to MainMenuMode.
			play.Do("press ClickShareBtn");
			Assert.Equal("MainMenuMode", play.Get("MainMenuManager.Status"));
		}
	}
}
