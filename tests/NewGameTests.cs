// The avatar, the prologue and the tutorial in the Dormitory, walking,
// and continuing a saved game, played through the host.
using UnityEngine;
using Xunit;

namespace DreamLife.Tests
{
	public class NewGameTests
	{
		/// <summary>
		/// Picks the girl, steps the head forward twice, the body, arm and leg forward once and the
		/// shoulder back once, names the player Alya and confirms; tests expect this to end in the
		/// Dormitory.
		/// </summary>
		internal const string ToDormitory = "wait 8\npress ClickNewGameBtn\nwait 2\npress ClickGirlBtn\npress ClickNextHeadBtn\npress ClickNextHeadBtn\n"
			+ "press ClickNextBodyBtn\npress ClickPrevShoulderBtn\npress ClickNextArmBtn\npress ClickNextLegBtn\ntype InputName Alya\npress ClickNextBtn\nwait 1";

		/// <summary>
		/// Reads the material name of a named body part under the current player's transform, which
		/// is reached through Play.Get.
		/// </summary>
		static string Material(Play play, string part)
		{
			return ((Component)play.Get("BlockManager.CurrPlayer.transform")).transform.FindChild(part).GetComponent<SkinnedMeshRenderer>().material.name;
		}

		[Fact]
		public void TheChosenAvatarAndNameReachTheDormitory()
		{
			using Play play = new Play();
			Assert.Contains("scene loaded: Dormitory", play.Do(ToDormitory));
			Assert.Equal("GirlChar", play.Get("GameManager.CurrPlayer"));
			Assert.Equal("GirlChar", play.Get("BlockManager.CurrPlayer.name"));
			Assert.Equal("HeadMat2", Material(play, "Head"));
			Assert.Equal("GirlBodyMat1", Material(play, "Body"));
			Assert.Equal("ShoulderMat2", Material(play, "ShoulderRight"));
			Assert.Equal("ArmMat1", Material(play, "ArmLeft"));
			Assert.Equal("LegMat1", Material(play, "LegRight"));
			Assert.Equal(1, play.Get("GameManager.BodyIndex"));
			Assert.Equal("Alya", play.Get("GameManager.PlayerName"));
			// The typed name is expected inside a story line, entry 23, part 2 of
			// StoryScript.textStory.
			Assert.Equal("Welcome, please sit down, Alya", play.Get("StoryScript.textStory.23.2"));
		}

		[Fact]
		public void ThePrologueTypesOutATapCompletesTheLineAndTheTutorialEndsInPlay()
		{
			using Play play = new Play();
			Assert.Contains("TxtDialog: When we were kids", play.Do(ToDormitory + "\nwait 1"));
			string day1 = play.Do("click TxtDialog\nwait 5.5");
			Assert.Contains("TxtDialog: Day 1 - At Dormitory", day1);
			Assert.Contains("TxtDialogText: *piip* *piip*", day1);
			// A tap while a line types out leaves it incomplete 0.3 s later; the next tap then
			// shows the whole line at once.
			string partial = play.Do("click DialogBg\nwait 0.3");
			Assert.DoesNotContain("dorm room ceiling.", partial);
			Assert.Contains("dorm room ceiling.", play.Do("click DialogBg"));
			// Each round completes one line and moves to the next, with 0.2 s between taps.
			for (int i = 0; i < 5; i++) play.Do("wait 0.2\nclick DialogBg\nwait 0.2\nclick DialogBg");
			Assert.Contains("QuestionReminderUI ~ Show", play.Do("wait 0.2\nclick DialogBg\nwait 2"));

			play.Do("press ClickYesReminderAnim\nwait 3");
			// The reminder tutorial has six pages, each left through its numbered next button and
			// a 3 s wait.
			for (int i = 1; i <= 6; i++) play.Do("press ClickNextBtnReminder" + i + "\nwait 3");
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
		}

		[Fact]
		public void AnEmptyNameKeepsTheDefaultAndNoToTheReminderGoesStraightToPlay()
		{
			using Play play = new Play();
			// Removing the typing step leaves the name field empty, and the default name Player is
			// kept.
			play.Do(ToDormitory.Replace("type InputName Alya\n", "") + "\nclick TxtDialog\nwait 4.1");
			Assert.Equal("Player", play.Get("GameManager.PlayerName"));
			for (int i = 0; i < 7; i++) play.Do("click DialogBg\nwait 0.1\nclick DialogBg\nwait 0.1");
			play.Do("wait 2\npress ClickNoReminderAnim\nwait 1.1");
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
		}

		[Fact]
		public void TouchOrKeysWalkThePlayerAndTheCameraFollowsWithinItsLimits()
		{
			using Play play = Play.Continue(("CurrArea", "Dormitory"), ("GameCondition", "Employee"), ("CurrXPos", 0f));
			// Half a second on LeftBtn is expected to move the player to between -0.8 and -0.7,
			// that is 1.4 to 1.6 units a second.
			play.Do("touch LeftBtn down\nwait 0.5");
			float x = ((Vector3)play.Get("BlockManager.CurrPlayer.transform.position")).x;
			Assert.InRange(x, -0.8f, -0.7f);
			play.Do("touch LeftBtn up\nwait 0.5");
			// Releasing the button stops the player at once, and the camera must sit within 0.11
			// of it.
			Assert.Equal(x, ((Vector3)play.Get("BlockManager.CurrPlayer.transform.position")).x);
			Assert.InRange(((Vector3)play.Get("CameraPrototypeScript.transform.position")).x, x - 0.11f, x + 0.11f);

			play.Do("key D hold 3");
			Assert.True(((Vector3)play.Get("BlockManager.CurrPlayer.transform.position")).x > 3.5f);
			// After three seconds on D the player is past 3.5 while the camera stops exactly at
			// 1.83, its limit.
			Assert.Equal(1.83f, ((Vector3)play.Get("CameraPrototypeScript.transform.position")).x);

			play.Do("key A down");
			// The keyboard also drives the on-screen LeftBtn's color: pressed on key down, normal
			// again on key up.
			Assert.Equal(play.Get("BlockUIManagerScript.PressedBtnColor"), play.Get("BlockUIManagerScript.LeftBtn.color"));
			play.Do("key A up");
			Assert.Equal(play.Get("BlockUIManagerScript.NormalBtnColor"), play.Get("BlockUIManagerScript.LeftBtn.color"));
		}

		[Fact]
		public void ContinueRestoresTheSavedGameIncludingTheJob()
		{
			using Play play = Play.Continue(("CurrArea", "Dormitory"), ("CurrXPos", 1.2f), ("CurrPlayer", "GirlChar"), ("PlayerName", "Alya"),
				("Money", 640), ("Hour", 14), ("Minutes", 30), ("Date", 4), ("ArtisticValue", 7), ("HeadIndex", 2), ("BodyIndex", 1),
				("GameCondition", "Employee"), ("CurrJob", "Pianist"));
			Assert.Equal(640, play.Get("GameManager.Money"));
			Assert.Equal(14, play.Get("GameManager.Hour"));
			Assert.Equal(4, play.Get("GameManager.Date"));
			Assert.Equal(7, play.Get("GameManager.ArtisticValue"));
			Assert.Equal("Alya", play.Get("GameManager.PlayerName"));
			Assert.Equal("Pianist", play.Get("GameManager.CurrJob"));
			Assert.Equal("GirlChar", play.Get("BlockManager.CurrPlayer.name"));
			Assert.Equal("HeadMat2", Material(play, "Head"));
			Assert.Equal("GirlBodyMat1", Material(play, "Body"));
			// The saved CurrXPos comes back as the player's local x.
			Assert.Equal(1.2f, ((Vector3)play.Get("BlockManager.CurrPlayer.transform.localPosition")).x);
			// Play runs for 4.1 s before the stored CurrJob is read, so the job must survive that
			// time in play.
			play.Do("wait 4.1");
			Assert.Equal("Pianist", PlayerPrefs.GetString("CurrJob", ""));
		}
	}
}
