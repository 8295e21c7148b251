// The programmer minigame from BlockB and the pianist minigame from BlockC,
// played through the host from a save of an Employee at 8:00.
using System.Linq;
using Xunit;

namespace DreamLife.Tests
{
	public class ProgrammerPianistTests
	{
		/// <summary>
		/// Starts from an employee save in the given block with 300 Dc, Investigative 5, Artistic 4
		/// and UnlockJobArchievement1 and 4 at 2, so rewards and gains below can be checked against
		/// these numbers.
		/// </summary>
		static Play Employee(string block)
		{
			return Play.Continue(("CurrArea", block), ("CurrXPos", 0f), ("GameCondition", "Employee"), ("Hour", 8), ("Money", 300),
				("InvestigativeValue", 5), ("ArtisticValue", 4), ("PlayerName", "Ann"), ("CurrPlayer", "GirlChar"),
				("HeadIndex", 2), ("UnlockJobArchievement1", 2), ("UnlockJobArchievement4", 2));
		}

		// Walks left to the work door, enters and answers No to "learn how to play?"; the game starts 3 s later.
		const string ToProgrammer = "key A hold 0.5\npress ClickEnter\nwait 5\npress ClickNoQuestionButton\nwait 3.5";
		/// <summary>
		/// Walks left 1.2 s instead of 0.5 s to reach this block's work door.
		/// </summary>
		const string ToPianist = "key A hold 1.2\npress ClickEnter\nwait 5\npress ClickNoQuestionButton\nwait 5";
		// The pianist's song (host/Scenes/ProgrammerPianist.cs): a tone every 0.8 s on Q W E W ..., the first 5 s after No.
		static readonly string[] Song = { "Q", "W", "E", "W" };

		/// <summary>
		/// Builds one key press per tone, cycling through Song, each followed by 0.76 s:
		/// PlaySong(3) gives key Q, wait, key W, wait, key E, wait, and 38 tones take 28.88 s.
		/// </summary>
		static string PlaySong(int tones)
		{
			return string.Join("\n", Enumerable.Range(0, tones).Select(k => "key " + Song[k % 4] + "\nwait 0.76"));
		}

		[Fact]
		public void ProgrammerFindsTheThreeDifferencesWithAPauseAndIsPaidInBlockB()
		{
			using Play play = Employee("BlockB");
			Assert.Contains("scene loaded: ProgrammerMinigame", play.Do(ToProgrammer));
			// The first difference counts 1 of 3; a click on the right code outside a difference
			// counts a wrong 1 of 2.
			Assert.Contains("RightUI: 1 / 3", play.Do("click LeftButton1"));
			Assert.Contains("WrongUI: 1 / 2", play.Do("click RightCode"));
			// Pausing for 1.5 s lets the sound slider be moved, and the value lands on the
			// minigame's own sound source.
			play.Do("press ClickPauseBtn\nwait 1.5\nslide SliderSound 0.5");
			Assert.Equal("PauseMode", play.Get("ProgrammerMinigameManager.Status"));
			Assert.Equal(0.5f, play.Get("ProgrammerAudioManager.SoundSrc.0.volume"));
			play.Do("press ClickBackPauseBtn\nwait 1.5");
			Assert.Equal("InGameMode", play.Get("ProgrammerMinigameManager.Status"));
			string won = play.Do("click RightButton2\nclick LeftButton3\nwait 3.5");
			Assert.Contains("RightUI: 3 / 3", won);
			Assert.Contains("GameOverTitle: Great job", won);
			Assert.Contains("GameOverReward: This is your reward: / 160 Dc", won);

			// Taking the reward goes back to BlockB and destroys the minigame scene; the extra 3 s
			// come before the money is read.
			string back = play.Do("press ClickTakeReward\nwait 5");
			Assert.Contains("scene loaded: BlockB", back);
			Assert.Contains("destroyed: ProgrammerMinigame", back);
			play.Do("wait 3");
			// 300 + 160 = 460 Dc, Investigative rises from 5 to 7, and achievement entry 1, saved
			// at 2, is expected at 3.
			Assert.Equal(460, play.Get("GameManager.Money"));
			Assert.Equal(7, play.Get("GameManager.InvestigativeValue"));
			Assert.Equal(3, ((int[])play.Get("GameManager.UnlockJobArchievement"))[1]);
			// The job becomes Programmer while name, avatar and condition from the save are kept.
			Assert.Equal("Programmer", play.Get("GameManager.CurrJob"));
			Assert.Equal("Ann", play.Get("GameManager.PlayerName"));
			Assert.Equal("GirlChar", play.Get("GameManager.CurrPlayer"));
			Assert.Equal(2, play.Get("GameManager.HeadIndex"));
			Assert.Equal("Employee", play.Get("GameManager.GameCondition"));
		}

		[Fact]
		public void ProgrammerCountsADifferenceOnceLosesOnTheSecondWrongClickAndPaysEighty()
		{
			using Play play = Employee("BlockB");
			// Two clicks on LeftButton1 and one on RightButton1 still leave RightAnswer at 1.
			play.Do(ToProgrammer + "\nclick LeftButton1\nclick LeftButton1\nclick RightButton1");
			Assert.Equal(1, play.Get("ProgrammerMinigameManager.RightAnswer"));
			// Two wrong clicks lose, with the lower 80 Dc reward.
			string lost = play.Do("click LeftCode\nclick RightCode\nwait 3");
			Assert.Contains("GameOverTitle: Not good enough", lost);
			Assert.Contains("GameOverReward: This is your reward: / 80 Dc", lost);
			// the reward taken with a double click is paid once
			play.Do("press ClickTakeReward\npress ClickTakeReward\nwait 8");
			// 300 + 80 = 380 shows the second ClickTakeReward paid nothing.
			Assert.Equal(380, play.Get("GameManager.Money"));
			Assert.Equal(3, ((int[])play.Get("GameManager.UnlockJobArchievement"))[1]);
		}

		[Fact]
		public void ProgrammerLosesWhenTheFiftySecondsRunOut()
		{
			using Play play = Employee("BlockB");
			// With two differences found the game is still running 49 s in; 5 s more pass the 50 s
			// limit, the timer reads 0 s and the loss pays 80 Dc.
			play.Do(ToProgrammer + "\nclick LeftButton1\nclick RightButton2\nwait 49");
			Assert.Equal("InGameMode", play.Get("ProgrammerMinigameManager.Status"));
			string lost = play.Do("wait 5");
			Assert.Contains("TimerUI: 0 s", lost);
			Assert.Contains("GameOverReward: This is your reward: / 80 Dc", lost);
		}

		[Fact]
		public void ProgrammerTutorialMarksTheDifferenceClickedThenAsksAgain()
		{
			using Play play = Employee("BlockB");
			play.Do("key A hold 0.5\npress ClickEnter\nwait 5\npress ClickYesQuestionButton\nwait 2.5\npress ClickNextButton\nwait 6");
			for (int i = 1; i <= 6; i++) play.Do("press ClickNextBtn" + i + "\nwait 5");
			// A tutorial click marks Sign1 but, as checked below, adds nothing to RightAnswer.
			string marked = play.Do("click RightButton1\nwait 2");
			Assert.Contains("Sign1 ~ Long", marked);
			Assert.Contains("TxtAnimationDescription: Congratulation, you just mark the wrong code", marked);
			for (int i = 7; i <= 11; i++) play.Do("press ClickNextBtn" + i + "\nwait 5");
			Assert.Contains("Description: Do you still want to learn the tutorial?", play.Do("press ClickNextBtn12\nwait 6"));
			Assert.Equal(0, play.Get("ProgrammerMinigameManager.RightAnswer"));
			play.Do("press ClickNoQuestionButton\nwait 3.5");
			Assert.Equal("InGameMode", play.Get("ProgrammerMinigameManager.Status"));
		}

		[Fact]
		public void PianistPlaysTheSongAndIsPaidInBlockC()
		{
			using Play play = Employee("BlockC");
			Assert.Contains("scene loaded: PianisMinigame", play.Do(ToPianist));
			// Hitting all 38 tones builds a combo of 38 and a score of 5546 against the 3500
			// needed.
			string song = play.Do(PlaySong(38));
			Assert.Contains("TxtCombo: 38", song);
			Assert.Contains("TxtScore: 5546 / 3500", song);
			// Six more seconds end the game with the winning title and 150 Dc.
			string won = play.Do("wait 6");
			Assert.Contains("GameOverTitle: What a great music", won);
			Assert.Contains("GameOverReward: This is your reward: / 150 Dc", won);

			Assert.Contains("scene loaded: BlockC", play.Do("press ClickTakeReward\nwait 5"));
			play.Do("wait 3");
			// 300 + 150 = 450 Dc, Artistic rises from 4 to 6, and achievement entry 4 goes from 2
			// to 3.
			Assert.Equal(450, play.Get("GameManager.Money"));
			Assert.Equal(6, play.Get("GameManager.ArtisticValue"));
			Assert.Equal(3, ((int[])play.Get("GameManager.UnlockJobArchievement"))[4]);
			Assert.Equal("Pianist", play.Get("GameManager.CurrJob"));
			Assert.Equal("Ann", play.Get("GameManager.PlayerName"));
		}

		[Fact]
		public void PianistMissResetsTheComboAndTooFewPointsLose()
		{
			using Play play = Employee("BlockC");
			// Two hit tones give a score of 206 and a combo of 2.
			play.Do(ToPianist + "\nkey Q\nwait 0.76\nkey W");
			Assert.Equal(206, play.Get("PianistMinigameManager.Score"));
			Assert.Equal(2, play.Get("PianistMinigameManager.Combo"));
			// a key pressed with no tone on it
			play.Do("wait 0.36\nkey Q\nwait 0.38");
			// The stray press resets the combo without taking points.
			Assert.Equal(0, play.Get("PianistMinigameManager.Combo"));
			Assert.Equal(206, play.Get("PianistMinigameManager.Score"));
			// the next tone clicked on its key, then one left to fall past
			Assert.Contains("TxtScore: 308 / 3500", play.Do("click Button3\nwait 0.76"));
			// The click raised the score by 102, from 206 to 308; the tone let fall past the key
			// brings the combo back to 0.
			Assert.Contains("TxtCombo: 0", play.Do("wait 0.8"));

			// 33 s more end the song with too few points, losing with 75 Dc, and 300 + 75 = 375.
			string lost = play.Do("wait 33");
			Assert.Contains("GameOverTitle: Need to practice more", lost);
			Assert.Contains("GameOverReward: This is your reward: / 75 Dc", lost);
			play.Do("press ClickTakeReward\nwait 8");
			Assert.Equal(375, play.Get("GameManager.Money"));
			Assert.Equal("Pianist", play.Get("GameManager.CurrJob"));
		}

		[Fact]
		public void PianistPlaysAToneWhileAnotherLeavesItsKeyUnplayed()
		{
			using Play play = Employee("BlockC");
			// Stops before answering the question, so Tone2 can be moved in the engine's scene,
			// found by name, before the song begins.
			play.Do("key A hold 1.2\npress ClickEnter\nwait 5");
			// the second tone falls just behind the first, on the next key
			UnityEngine.GameObject.Find("Tone2").transform.position -= new UnityEngine.Vector3(0f, 4f, 0f);
			// the first has left Q unplayed while the second is still on W
			play.Do("press ClickNoQuestionButton\nwait 5\nwait 0.28\nkey W");
			// Only the W press scores, 102 points for the second tone.
			Assert.Equal(102, play.Get("PianistMinigameManager.Score"));
		}

		[Fact]
		public void PianistTutorialPlaysTheToneOnWAndPauseSetsTheVolume()
		{
			using Play play = Employee("BlockC");
			play.Do("key A hold 1.2\npress ClickEnter\nwait 5\npress ClickYesQuestionButton\nwait 2.5\npress ClickNextButton\nwait 7");
			play.Do("press ClickNextBtn1\nwait 5\npress ClickNextBtn2\nwait 5\npress ClickNextBtn3\nwait 2");
			// After the third tutorial page the tutorial tone is expected at local y -3.29.
			Assert.Equal(-3.29f, play.Get("PianistUIManager.TutorialTone.transform.localPosition.y"));
			string played = play.Do("key W\nwait 3");
			Assert.Contains("Aura ~ Show", played);
			Assert.Contains("TxtAnimationDescription: Nice, what a great sound you make there", played);
			for (int i = 4; i <= 8; i++) play.Do("press ClickNextBtn" + i + "\nwait 5");
			Assert.Contains("Description: Do you still want to learn the tutorial?", play.Do("press ClickNextBtn9\nwait 7"));

			// After No and 4 s of play, pause opens and both sliders move; the sound value also
			// reaches TemplateGameManager.VolumeSound.
			play.Do("press ClickNoQuestionButton\nwait 4\npress ClickPauseBtn\nwait 1.5\nslide SliderSound 0.3\nslide SliderMusic 0.4");
			Assert.Equal(0.3f, play.Get("PianistAudioManager.SoundSrc.0.volume"));
			Assert.Equal(0.4f, play.Get("PianistAudioManager.MusicSrc.volume"));
			Assert.Equal(0.3f, play.Get("TemplateGameManager.VolumeSound"));
			play.Do("press ClickBackPauseBtn\nwait 1.5");
			Assert.Equal("InGameMode", play.Get("PianistMinigameManager.Status"));
		}
	}
}
