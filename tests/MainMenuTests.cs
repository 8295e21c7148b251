// Jobs 1-8 of shared/JOBS.md: the splash screen and the main menu, played through the host.
using Xunit;

namespace DreamLife.Tests
{
	public class MainMenuTests
	{
		const string ToMenu = "wait 8";

		[Fact]
		public void StartShowsBothLogosThenTheMenu()
		{
			using Play play = new Play();
			Assert.Contains("NorladorText: Norlador", play.Output);
			string menu = play.Do("wait 4.5\n" + ToMenu);
			Assert.Contains("EvteViaText: EvteVia", menu);
			Assert.Contains("scene loaded: MainMenu", menu);
			Assert.Equal("MainMenuMode", play.Get("MainMenuManager.Status"));
			Assert.True((bool)play.Get("MainmenuUiManager.IsBtnEnable"));
		}

		[Fact]
		public void SettingsVolumesAreSavedAndComeBackAtTheNextStart()
		{
			using Play play = new Play();
			play.Do(ToMenu + "\npress ClickSettingBtn\nwait 2\nslide SliderMusic 0.25\nslide SliderSound 0.5\nwait 0.1");
			Assert.Equal(0.25f, play.Get("CreateAvatarAudioManager.MusicSrc.volume"));
			play.Do("press ClickBackSettingToMainMenuBtn\nwait 2");
			Assert.Equal("MainMenuMode", play.Get("MainMenuManager.Status"));

			using Play again = play.Restart();
			again.Do(ToMenu);
			Assert.Equal(0.25f, again.Get("MainmenuUiManager.SliderMusic.value"));
			Assert.Equal(0.5f, again.Get("CreateAvatarAudioManager.SoundSrc.0.volume"));
		}
	}
}
