// The school days, the RIASEC result, the side stories and the school hours, played
// through the host (the answers are StoryScript's Click...Btn methods; a tap on the dialogue shows the whole line,
// the next tap the next line).
using Xunit;

namespace DreamLife.Tests
{
	public class StoryTests
	{
		/// <summary>Taps the dialogue until the marker is printed (an answer button shown, a scene loaded).</summary>
		static string TapUntil(Play play, string marker)
		{
			string seen = "";
			// Each tap is followed by 0.1 s and its output added to what has been seen; the loop
			// stops at the marker or after 150 taps, that is 15 s of host time, and the assert
			// below then fails the test.
			for (int i = 0; i < 150 && !seen.Contains(marker); i++) seen += play.Do("click DialogBg\nwait 0.1");
			Assert.Contains(marker, seen);
			return seen;
		}

		static string Answer(Play play, string button, string next)
		{
			// The returned text joins the button's own output with every tap up to the next
			// marker, so callers can check lines said in between.
			return play.Do("press " + button) + TapUntil(play, next);
		}

		static object Value(Play play, string type)
		{
			return play.Get("GameManager." + type + "Value");
		}

		[Fact]
		public void NewGameFirstDayRaisesTheChosenValueThenFreePlayAndTheBedBringsDayTwo()
		{
			using Play play = new Play();
			// A new game without any avatar choice, named Alya, with the prologue started by the
			// first click.
			play.Do("wait 8\npress ClickNewGameBtn\nwait 2\ntype InputName Alya\npress ClickNextBtn\nwait 1\nclick TxtDialog");
			TapUntil(play, "QuestionReminderUI ~ Show");
			// No to the reminder, then walking right 1.9 s and 1.08 s with an Enter after each
			// reaches the Classroom.
			play.Do("press ClickNoReminderAnim\nwait 1\nkey D hold 1.9\npress ClickEnter\nwait 3\nkey D hold 1.08\npress ClickEnter\nwait 2");
			Assert.Equal("Classroom", play.Get("GameManager.name"));
			string lesson = TapUntil(play, "RIASECButtonDay1 ~ Show");
			Assert.Contains("TxtDialogName: Teacher", lesson);
			Assert.Contains("TxtDialogText: Then you think, if you have many Dc what will you do?", lesson);

			// Answer 5 on day 1 is expected to raise Investigative to 1 and leave Social at 0.
			Answer(play, "ClickRIASECDay1Btn5", "When school is over, you have free time.");
			TapUntil(play, "DialogBg ~ Hide");
			play.Do("wait 1.5");
			Assert.Equal(1, Value(play, "Investigative"));
			Assert.Equal(0, Value(play, "Social"));
			Assert.Equal(1, play.Get("GameManager.StoryScene"));
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
			Assert.Equal(15, play.Get("GameManager.Hour"));

			// Walking back left through three Enters reaches the bed, which starts day 2 and
			// resets StoryScene to 0.
			play.Do("key A hold 1.1\npress ClickEnter\nwait 3\nkey A hold 1.45\npress ClickEnter\nwait 3\nkey A hold 1.6\npress ClickEnter");
			string morning = play.Do("wait 2");
			Assert.Contains("TxtDialog: Day 2 - At Dormitory", morning);
			Assert.Equal(2, play.Get("GameManager.Date"));
			Assert.Equal(0, play.Get("GameManager.StoryScene"));
		}

		[Fact]
		public void DayFourAnswerTakesItsOwnBranchAndRaisesItsValue()
		{
			using Play play = Play.Continue(("CurrArea", "Classroom"), ("Date", 4), ("Day", 4), ("Hour", 8));
			TapUntil(play, "RIASECButtonDay4 ~ Show");
			// Button 6 is expected to hide the day 4 choices and raise Enterprising to 1, not
			// Artistic.
			string branch = Answer(play, "ClickRIASECDay4Btn6", "Now you have free time.");
			Assert.Contains("RIASECButtonDay4 ~ Hide", branch);
			Assert.Equal(1, Value(play, "Enterprising"));
			Assert.Equal(0, Value(play, "Artistic"));
		}

		[Fact]
		public void DayFiveTwelveQuestionsRaiseTheirValuesNameTheHigherTypeAndMakeAnEmployee()
		{
			using Play play = Play.Continue(("CurrArea", "Classroom"), ("Date", 5), ("Day", 5), ("PlayerName", "Alya"),
				("ArtisticValue", 3), ("ConventionalValue", 4));
			TapUntil(play, "RIASECButtonDay5 ~ Show");
			// the questions ask in turn for R, S, A, C, E, I, S, I, C, R, A, E
			string[] answers = { "Yes", "No", "Yes", "No", "No", "No", "No", "No", "No", "No", "Yes", "No" };
			string result = "";
			// Every answer but the last waits for the next question, the last for the result text;
			// Yes on the first R and both A questions takes Realistic from 0 to 1 and Artistic
			// from 3 to 5, while Conventional stays 4, so Artistic is named.
			for (int i = 0; i < answers.Length; i++)
				result = Answer(play, "ClickRIASECDay5Btn" + answers[i], i < answers.Length - 1 ? "RIASECButtonDay5 ~ Show" : "you are an");
			Assert.Equal(1, Value(play, "Realistic"));
			Assert.Equal(5, Value(play, "Artistic"));
			Assert.Equal(4, Value(play, "Conventional"));
			Assert.Equal(0, Value(play, "Social"));
			Assert.Contains("you are an <color=green>Artistic</color> person, / and the job that suit well for you are: <color=red>Pianist at Music Studio</color>.", result);

			// The greeting uses the saved PlayerName.
			TapUntil(play, "Hai, Alya! How is it?");
			string ending = TapUntil(play, "It is getting dark");
			Assert.Contains("TxtDialogName: Charles", ending);
			// Two taps close the last line; each wait is its own Do and the outputs are joined, so
			// no text printed between them is missed.
			play.Do("click DialogBg\nwait 0.1\nclick DialogBg");
			string end = play.Do("wait 3") + play.Do("wait 3") + play.Do("wait 3") + play.Do("wait 3") + play.Do("wait 5");
			Assert.Contains("TxtDialog: Congratulation you finally finish the story!", end);
			Assert.Contains("scene loaded: Apartement", end);
			Assert.Equal("Employee", play.Get("GameManager.GameCondition"));
			// Finishing the story makes an employee with 250 Dc on date 6.
			Assert.Equal(250, play.Get("GameManager.Money"));
			Assert.Equal(6, play.Get("GameManager.Date"));

			using Play again = play.Restart();
			again.Do("wait 8\npress ClickContinueGameBtn\nwait 2");
			Assert.Equal("Apartement", again.Get("GameManager.name"));
			Assert.Equal("Employee", again.Get("GameManager.GameCondition"));
			Assert.Equal(5, again.Get("GameManager.ArtisticValue"));
		}

		/// <summary>
		/// All twelve answers are No, so the values stay as given and only the highest decides. Row
		/// 1 ties all six at 2 and gets Realistic; row 2 ties Investigative and Artistic at 3, row
		/// 3 Social and Conventional at 4, row 4 Enterprising and Conventional at 3, and each tie
		/// goes to the type earlier in the R, I, A, S, E, C order of the parameters.
		/// </summary>
		[Theory]
		[InlineData(2, 2, 2, 2, 2, 2, "Realistic", "Fire Fighter at Fire Station")]
		[InlineData(1, 3, 3, 0, 0, 0, "Investigative", "Programmer at Game Studio")]
		[InlineData(0, 0, 1, 4, 2, 4, "Social", "Teacher in here")]
		[InlineData(0, 0, 0, 1, 3, 3, "Enterprising", "Enterpreneur at Book Store")]
		[InlineData(0, 1, 0, 0, 0, 2, "Conventional", "Accountant at Office")]
		public void DayFiveResultIsTheHighestTypeAndATieGoesToTheFirstInRiasecOrder(int r, int i, int a, int s, int e, int c, string type, string job)
		{
			using Play play = Play.Continue(("CurrArea", "Classroom"), ("Date", 5), ("Day", 5), ("RealisticValue", r), ("InvestigativeValue", i),
				("ArtisticValue", a), ("SocialValue", s), ("EnterprisingValue", e), ("ConventionalValue", c));
			TapUntil(play, "RIASECButtonDay5 ~ Show");
			string result = "";
			for (int n = 0; n < 12; n++) result = Answer(play, "ClickRIASECDay5BtnNo", n < 11 ? "RIASECButtonDay5 ~ Show" : "you are an");
			Assert.Equal(type, play.Get("GameManager.HigherRIASEC"));
			Assert.Equal(job, play.Get("GameManager.JobRecommended"));
			Assert.Contains("<color=green>" + type + "</color>", result);
			Assert.Contains("<color=red>" + job + "</color>", result);
		}

		/// <summary>
		/// Each row places the player at x beside one friend, whose flag is DoneSideStory at index;
		/// answers lists steps as button:marker, and a step without a marker waits for the
		/// Dormitory to load.
		/// </summary>
		[Theory]
		[InlineData("Classroom", 0.518f, "Max", 0, "ClickMaxScene1Btn1:MaxButtonScene3 ~ Show,ClickMaxScene3Btn2", "Realistic", 2)]
		[InlineData("Classroom", -0.754f, "MiliaAndTitania", 1, "ClickMiliaAndTitaniaScene1Btn1:MiliaAndTitaniaButtonScene2 ~ Show,ClickMiliaAndTitaniaScene2Btn2", "Social", 2)]
		[InlineData("SchoolHall", -1.584f, "Charles", 2, "ClickCharlesScene1Btn1:CharlesButtonScene2 ~ Show,ClickCharlesScene2Btn1", "Investigative", 2)]
		[InlineData("SchoolHall", 1.82f, "MarkAndRichard", 3, "ClickMarkAndRichardScene1Btn1:MarkAndRichardButtonScene2 ~ Show,ClickMarkAndRichardScene2Btn1", "Conventional", 2)]
		public void SideStoryAnswersRaiseTheirValuesAndItsEndSetsDoneSideStoryAndWakesInTheDormitory(string area, float x, string friend, int index, string answers, string type, int value)
		{
			using Play play = Play.Continue(("CurrArea", area), ("Hour", 15), ("StoryScene", 1), ("CurrXPos", x));
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
			play.Do("press ClickEnter");
			TapUntil(play, friend + "ButtonScene1 ~ Show");
			string end = "";
			foreach (string step in answers.Split(','))
			{
				string[] parts = step.Split(':');
				end = Answer(play, parts[0], parts.Length > 1 ? parts[1] : "scene loaded: Dormitory");
			}
			// The day 2 line may print with the load or just after it, so half a second more of
			// output is searched too.
			Assert.Contains("TxtDialog: Day 2 - At Dormitory", end + play.Do("wait 0.5"));
			Assert.Equal(1, play.Get("GameManager.DoneSideStory." + index));
			Assert.Equal(2, play.Get("GameManager.Date"));
			Assert.Equal("Dormitory", play.Get("GameManager.name"));
			Assert.Equal(value, Value(play, type));
		}

		[Fact]
		public void AFriendWhoseStoryIsDoneIsGoneAndDecliningAnotherReturnsToPlay()
		{
			using Play play = Play.Continue(("CurrArea", "Classroom"), ("Hour", 15), ("StoryScene", 1), ("DoneSideStory0", 1), ("CurrXPos", 0.518f));
			// With friend 0 done, Max's arrow and figure and the Enter button at his spot are all
			// hidden.
			Assert.False((bool)play.Get("StoryScript.FriendArrow.0.activeSelf"));
			Assert.False((bool)play.Get("StoryScript.Friend.0.activeSelf"));
			Assert.False((bool)play.Get("BlockUIManagerScript.EnterButton.activeSelf"));

			// Walking left 0.85 s reaches Milia and Titania, whose second first-scene button
			// declines.
			play.Do("key A hold 0.85\npress ClickEnter");
			TapUntil(play, "MiliaAndTitaniaButtonScene1 ~ Show");
			string declined = Answer(play, "ClickMiliaAndTitaniaScene1Btn2", "DialogBg ~ Hide");
			Assert.Contains("TxtDialogText: Ok, then maybe next time.", declined);
			play.Do("wait 1.5");
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
			// Declining leaves their flag at 0 and the date at 1, and Enter opens the dialogue
			// again.
			Assert.Equal(0, play.Get("GameManager.DoneSideStory.1"));
			Assert.Equal(1, play.Get("GameManager.Date"));
			Assert.Contains("DialogBg ~ Show", play.Do("press ClickEnter\nwait 0.5"));
		}

		[Fact]
		public void AStudentOutsideTheClassroomAtSevenIsWarnedAndTakenToClass()
		{
			using Play play = Play.Continue(("CurrArea", "SchoolHall"), ("Date", 2), ("Day", 2), ("Hour", 6), ("Minutes", 50));
			string warning = play.Do("wait 6");
			Assert.Contains("TxtDialog: Class will begin soon. / You decide to go to classroom immediately", warning);
			Assert.Equal("ChangeSceneMode", play.Get("GameManager.Status"));
			string school = play.Do("wait 5");
			Assert.Contains("scene loaded: Classroom", school);
			Assert.Contains("TxtDialog: At Classroom", school);
			Assert.Equal(2, play.Get("GameManager.Date"));
		}

		[Theory]
		[InlineData("SchoolHall")]
		[InlineData("Dormitory")]
		public void AStudentStillUpAtNineteenIsSentToBedAndWakesTheNextDay(string area)
		{
			using Play play = Play.Continue(("CurrArea", area), ("Hour", 18), ("Minutes", 50), ("StoryScene", 1), ("CurrXPos", 0f));
			Assert.Contains("TxtDialog: You already pass the time. / It's time for your bed time.", play.Do("wait 6"));
			// Twelve more seconds bring the next morning at hour 6 in the Dormitory.
			string morning = play.Do("wait 6") + play.Do("wait 6");
			Assert.Contains("TxtDialog: Day 2 - At Dormitory", morning);
			Assert.Equal("Dormitory", play.Get("GameManager.name"));
			Assert.Equal(2, play.Get("GameManager.Date"));
			Assert.Equal(6, play.Get("GameManager.Hour"));
		}

		[Fact]
		public void AnEmployeeIsNotSentToBedAtNineteen()
		{
			using Play play = Play.Continue(("CurrArea", "Apartement"), ("GameCondition", "Employee"), ("Date", 6), ("Hour", 18), ("Minutes", 50), ("Money", 250));
			string evening = play.Do("wait 10");
			Assert.DoesNotContain("bed time", evening);
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
			Assert.Equal(19, play.Get("GameManager.Hour"));
		}
	}
}
