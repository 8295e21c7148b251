// Doors, time, sleep, settings and quitting in the world, played through the host.
using UnityEngine;
using Xunit;

namespace DreamLife.Tests
{
	public class WorldTests
	{
		/// <summary>
		/// The extra entries are added after the defaults, so a test can give Hour, Minutes or
		/// Money again or add new keys.
		/// </summary>
		static (string, object)[] Employee(string area, float x, params (string, object)[] more)
		{
			var save = new System.Collections.Generic.List<(string, object)> { ("CurrArea", area), ("CurrXPos", x), ("GameCondition", "Employee"),
				("CurrPlayer", "GirlChar"), ("HeadIndex", 2), ("Money", 500), ("Hour", 8), ("SocialValue", 3), ("CurrJob", "Teacher") };
			save.AddRange(more);
			return save.ToArray();
		}

		static float X(Play play)
		{
			// The local x of the current player, used to check where a door placed them.
			return ((Vector3)play.Get("BlockManager.CurrPlayer.transform.localPosition")).x;
		}

		[Fact]
		public void ADoorLoadsTheNextBlockWithEverythingCarriedAndTheSaveFollows()
		{
			using Play play = Play.Continue(Employee("BlockA", 0f));
			// The AudioManager is kept so Assert.Same can show that the same object is carried
			// into BlockB.
			object audio = play.Get("GameManager.AudioManager");
			// Holding A for 2.4 seconds from x 0 walks the player to BlockA's door.
			string output = play.Do("key A hold 2.4\npress ClickEnter\nwait 3");
			Assert.Contains("scene loaded: BlockB", output);
			Assert.Contains("destroyed: BlockA", output);
			Assert.Equal("BlockA", play.Get("GameManager.LastScene"));
			Assert.Equal(2.505f, X(play));
			Assert.Equal(500, play.Get("GameManager.Money"));
			Assert.Equal(3, play.Get("GameManager.SocialValue"));
			Assert.Equal("Teacher", play.Get("GameManager.CurrJob"));
			Assert.Equal("HeadMat2", ((Material)play.Get("GameManager.Head")).name);
			Assert.Same(audio, play.Get("GameManager.AudioManager"));
			// CurrArea is already saved as the new block after the 3-second wait.
			Assert.Equal("BlockB", PlayerPrefs.GetString("CurrArea", ""));
		}

		/// <summary>
		/// Each row gives the start x, how long A is held to reach the door, the destination and
		/// the x the player is placed at; each row's placed x is the next row's start, and the
		/// first row starts where the BlockA door test places the player.
		/// </summary>
		[Theory]
		[InlineData("BlockB", 2.505f, 3.3f, "BlockC", 1.229f)]
		[InlineData("BlockC", 1.229f, 2.85f, "BlockD", 2.081f)]
		[InlineData("BlockD", 2.081f, 2.85f, "BlockA", 1.496f)]
		[InlineData("BlockA", 1.496f, 2.5f, "SchoolHall", 2.805f)]
		[InlineData("SchoolHall", 2.805f, 3.9f, "Classroom", -1.124f)]
		public void EveryDoorLeadsOnAndPlacesThePlayer(string from, float x, float walk, string to, float placed)
		{
			using Play play = Play.Continue(Employee(from, x, ("StoryScene", 1)));
			Assert.Contains("scene loaded: " + to, play.Do("key A hold " + walk + "\npress ClickEnter\nwait 3"));
			Assert.Equal(placed, X(play));
			Assert.Equal(to, PlayerPrefs.GetString("CurrArea", ""));
		}

		[Fact]
		public void TheSchoolTakesTheSchoolMusicAndTheBlockGetsItsOwnBack()
		{
			using Play play = Play.Continue(Employee("BlockA", 1.496f));
			object blockAudio = play.Get("GameManager.AudioManager");
			play.Do("key A hold 2.5\npress ClickEnter\nwait 3");
			Assert.Equal("AudioSchool", play.Get("GameManager.AudioManager.tag"));
			// Holding D for 0.4 seconds reaches SchoolHall's way back to BlockA.
			play.Do("key D hold 0.4\npress ClickEnter\nwait 3");
			Assert.Equal("BlockA", play.Get("GameManager.name"));
			Assert.Equal("AudioBlock", play.Get("GameManager.AudioManager.tag"));
			// Returning to BlockA gives a different AudioManager object, not the one the block had
			// before.
			Assert.NotSame(blockAudio, play.Get("GameManager.AudioManager"));
		}

		[Fact]
		public void TenGameMinutesPassEveryFourSecondsOnTheClock()
		{
			using Play play = Play.Continue(Employee("BlockC", 0f));
			// At 10 game minutes per 4 seconds, 8 seconds gives 20 minutes; the extra 0.2 second
			// is a margin.
			string output = play.Do("wait 8.2");
			Assert.Equal(20, play.Get("GameManager.Minutes"));
			// The outputs are joined because the clock text may appear only in the following half
			// second.
			Assert.Contains("20 AM", output + play.Do("wait 0.5"));
			Assert.Equal(20, PlayerPrefs.GetInt("Minutes", 0));
		}

		[Fact]
		public void MidnightTakesThePlayerToTheApartmentAndTheNextDay()
		{
			using Play play = Play.Continue(Employee("BlockB", 0f, ("Hour", 23), ("Minutes", 50), ("Day", 7), ("Date", 30), ("Month", 12)));
			Assert.Contains("OverSleepReminderTxt: You past your night walking to your apartement", play.Do("wait 8"));
			Assert.Contains("scene loaded: Apartement", play.Do("wait 2"));
			Assert.Equal("AudioApartement", play.Get("GameManager.AudioManager.tag"));
			Assert.Equal(6, play.Get("GameManager.Hour"));
			// 500 in the save minus 80 gives 420.
			Assert.Equal(420, play.Get("GameManager.Money"));
			Assert.Equal(-0.288f, X(play));
			play.Do("wait 4.1");
			Assert.Equal(1, play.Get("GameManager.Day"));
			Assert.Equal(1, play.Get("GameManager.Date"));
			// The day of the week wraps from 7 to 1, and the date from 30 in month 12 to 1 in
			// month 1.
			Assert.Equal(1, play.Get("GameManager.Month"));
			Assert.Equal(2016, play.Get("GameManager.Year"));
		}

		[Fact]
		public void AnOversleepInTheApartmentPassesOneDayOnly()
		{
			using Play play = Play.Continue(Employee("Apartement", 2f, ("Hour", 23), ("Minutes", 50)));
			// Midnight in the apartment makes Date read 2 within 10 seconds.
			play.Do("wait 10");
			Assert.Equal(2, play.Get("GameManager.Date"));
			// Walking to the apartment door and pressing Enter twice must neither leave the scene
			// nor pass another day or take more money.
			play.Do("key D hold 2.35\npress ClickEnter\nwait 3\npress ClickEnter\nwait 3");
			Assert.Equal("Apartement", play.Get("GameManager.name"));
			Assert.Equal(2, play.Get("GameManager.Date"));
			Assert.Equal(420, play.Get("GameManager.Money"));
		}

		[Fact]
		public void MoneyBelowZeroAfterANewDayEndsTheGame()
		{
			using Play play = Play.Continue(Employee("Apartement", 2f, ("Hour", 23), ("Minutes", 50), ("Money", 50)));
			Assert.Contains("GameOverUI ~ Show", play.Do("wait 12"));
			Assert.Equal("GameOverMode", play.Get("GameManager.Status"));
			Assert.Contains("scene loaded: MainMenu", play.Do("wait 6"));
			Assert.False((bool)play.Get("MainMenuManager.IsContinue"));
			// CurrArea is deleted, so the main menu offers no continue.
			Assert.False(PlayerPrefs.HasKey("CurrArea"));
		}

		[Fact]
		public void TheBedSendsAnEmployeeToTheNextMorning()
		{
			using Play play = Play.Continue(Employee("Apartement", 2f, ("Hour", 15)));
			// Holding A for 1.5 seconds from x 2 reaches the bed, and ClickEnter sleeps until 6
			// the next day at the same 80 cost.
			play.Do("key A hold 1.5\npress ClickEnter\nwait 3");
			Assert.Equal(6, play.Get("GameManager.Hour"));
			Assert.Equal(2, play.Get("GameManager.Date"));
			Assert.Equal(420, play.Get("GameManager.Money"));
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
		}

		[Fact]
		public void AStudentOnASchoolMorningHasSleptEnough()
		{
			using Play play = new Play();
			play.Do(NewGameTests.ToDormitory + "\nclick TxtDialog\nwait 4.1");
			// Seven pairs of clicks on DialogBg step through the rest of the dialog.
			for (int i = 0; i < 7; i++) play.Do("click DialogBg\nwait 0.1\nclick DialogBg\nwait 0.1");
			play.Do("wait 2\npress ClickNoReminderAnim\nwait 1.1");
			// The dormitory bed refuses to let the player sleep on the first school morning, and
			// the date stays 1.
			Assert.Contains("OverWorkText: You already have enough sleep. / It's time to got to the class", play.Do("press ClickEnter\nwait 1"));
			Assert.Equal(1, play.Get("GameManager.Date"));
		}

		[Fact]
		public void TheSettingsChangeTheVolumesAndTheNextSaveHoldsThem()
		{
			using Play play = Play.Continue(Employee("BlockA", 0f));
			// The settings are opened after the door into BlockB, so the volumes are set in a
			// freshly loaded block.
			play.Do("key A hold 2.4\npress ClickEnter\nwait 3\npress ClickSettingButton\nwait 1");
			Assert.Equal("SettingMode", play.Get("GameManager.Status"));
			play.Do("slide SliderMusic 0.2\nslide SliderSound 0.4");
			Assert.Equal(0.2f, play.Get("GameManager.AudioManager.MusicSrc.volume"));
			// The sound slider is read back from sound source 1.
			Assert.Equal(0.4f, play.Get("GameManager.AudioManager.SoundSrc.1.volume"));
			play.Do("press ClickBackSettingButton\nwait 1");
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
			play.Do("wait 4");
			// The 4-second wait gives the game time to save, and the default 1 means a missing key
			// fails instead of matching 0.2.
			Assert.Equal(0.2f, PlayerPrefs.GetFloat("VolumeMusic", 1f));
		}

		[Fact]
		public void NoToTheQuitDialogInPlayGoesBackToPlay()
		{
			using Play play = Play.Continue(Employee("BlockA", 0f));
			// No in the quit dialog returns to InGameMode, and the settings can still be opened
			// afterwards.
			play.Do("press ClickQuitBtn\nwait 1");
			Assert.Equal("QuitMode", play.Get("GameManager.Status"));
			play.Do("press ClickNoBtnQuitUI\nwait 1");
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
			play.Do("press ClickSettingButton\nwait 1");
			Assert.Equal("SettingMode", play.Get("GameManager.Status"));
		}

		[Fact]
		public void AnUnknownKeyOrAMissingNumberIsToldAndPlayGoesOn()
		{
			using Play play = Play.Continue(Employee("BlockA", 0f));
			// The host answers a bad command with a line starting with "?", and the game stays in
			// InGameMode.
			Assert.Contains("? unknown key X", play.Do("key X"));
			Assert.Contains("? missing argument", play.Do("press EnableJobAchievement"));
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
		}

		[Fact]
		public void QuittingFromThePhoneSavesAndContinueComesBack()
		{
			using Play play = Play.Continue(Employee("BlockD", 0.5f));
			play.Do("press ClickPhone\nwait 1\npress ClickExitBtn\nwait 1");
			Assert.Equal("QuitMode", play.Get("GameManager.Status"));
			play.Do("press ClickNoBtnQuitUI\nwait 1");
			// No in a quit dialog opened from the phone returns to PhoneMode rather than
			// InGameMode.
			Assert.Equal("PhoneMode", play.Get("GameManager.Status"));
			// Escape leaves the phone, and Yes in the quit dialog saves and loads the main menu.
			Assert.Contains("scene loaded: MainMenu", play.Do("key Escape tap\nwait 1\npress ClickYesBtnQuitUI\nwait 2"));
			// The main menu reads the saved location, and Continue returns to BlockD at the same x
			// of 0.5.
			Assert.Equal("BlockD", play.Get("MainMenuManager.CurrPlayerLocation"));
			Assert.Contains("scene loaded: BlockD", play.Do("press ClickContinueGameBtn\nwait 2"));
			Assert.Equal(0.5f, X(play));
		}
	}
}
