// The work hours, the teacher and the fire fighter minigames, and the player's data
// through a minigame, played through the host from an Employee's save in BlockA or BlockB.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace DreamLife.Tests
{
	public class TeacherFireFighterTests
	{
		/// <summary>
		/// The x positions of the teacher and fire fighter work doors; AtWork starts the player at
		/// one of these, so EnterAndPlay can press ClickEnter without walking first.
		/// </summary>
		const float TeacherDoor = -2.85f, FireFighterDoor = 1.724f;

		/// <summary>An Employee standing at a work door at 8:00, with an avatar and some achievements.</summary>
		static Play AtWork(string block, float door, params (string, object)[] more)
		{
			(string, object)[] save = {
				("CurrArea", block), ("CurrXPos", door), ("GameCondition", "Employee"), ("CurrJob", "Teacher"), ("PlayerName", "Ann"),
				("Hour", 8), ("Money", 300), ("SocialValue", 5), ("RealisticValue", 4),
				("HeadIndex", 2), ("BodyIndex", 1), ("ShoulderLeftIndex", 2), ("ArmRightIndex", 1), ("LegRightIndex", 2),
				("UnlockJobArchievement0", 2), ("UnlockItemSkillArchievement2", 4) };
			// The extra entries come after the defaults in the save, so a test can add a key such
			// as WorkTimes or give one again; Job24 relies on a later ("Hour", 13) taking effect
			// over the default 8.
			return Play.Continue(save.Concat(more).ToArray());
		}

		/// <summary>Through the work door, past the question (No) into the game.</summary>
		static string EnterAndPlay(Play play)
		{
			// The waits give the door, the question and the minigame scene time to appear; the
			// returned output is where Job25 and Job26 look for the scene-loaded line.
			return play.Do("wait 1\npress ClickEnter\nwait 5\npress ClickNoQuestionButton\nwait 4");
		}

		/// <summary>Clicks every student, once a second, for the whole lesson (only a sleeping one wakes).</summary>
		static string WakeStudents(Play play)
		{
			// One round clicks Student1 to Student6 and then waits 0.76 seconds.
			string round = string.Concat(Enumerable.Range(1, 6).Select(i => "click Student" + i + "\n")) + "wait 0.76";
			// 54 rounds of 0.76 seconds is about 41 seconds of waiting, and every round's output
			// is joined, so Job25 can search the whole lesson for the sleeping, score and
			// game-over lines.
			return string.Concat(Enumerable.Range(0, 54).Select(_ => play.Do(round)));
		}

		/// <summary>Steers the water with W/A/S/D, reading where it is, to the fire and holds it there until it is out.</summary>
		static void PutOut(Play play, int fire)
		{
			string path = "FireFighterMinigameScript.Fires." + fire;
			// The fire's position is read once, before the loop, while the water's position and
			// velocity are read again on each step.
			Vector3 target = (Vector3)play.Get(path + ".transform.position");
			// The loop ends when the fire's Health reaches zero or after 1500 steps, so a fire
			// that never goes out cannot hang the test; Job26 then fails on the game-over title
			// instead.
			for (int step = 0; step < 1500 && (float)play.Get(path + ".Health") > 0f; step++)
			{
				Vector3 at = (Vector3)play.Get("WaterCaliber.transform.position");
				Vector2 speed = (Vector2)play.Get("Rigidbody2D.velocity");
				// The wanted velocity is 1.5 times the remaining distance, capped at ±2; for
				// example, 3 units to the right gives 4.5, clamped to 2, while 0.4 units gives
				// 0.6, so the water slows as it nears the fire.
				float wantX = Math.Clamp((target.x - at.x) * 1.5f, -2f, 2f), wantY = Math.Clamp((target.y - at.y) * 1.5f, -2f, 2f);
				// A 0.1 dead band around the wanted speed keeps the keys from flipping every step;
				// for example, speed.x 0.3 against wantX 0.6 is below 0.5, so D is tapped.
				string keys = speed.x < wantX - 0.1f ? "key D tap\n" : speed.x > wantX + 0.1f ? "key A tap\n" : "";
				// When no vertical tap is needed, the step waits 0.04 seconds instead, so it never
				// sends an empty command that lets no time pass.
				keys += speed.y < wantY - 0.1f ? "key W tap" : speed.y > wantY + 0.1f ? "key S tap" : "wait 0.04";
				play.Do(keys);
			}
		}

		/// <summary>
		/// The reward is pressed twice, and the 6.5-second wait lets the block scene load; the
		/// callers' money checks, such as 300 + 100 = 400, expect the pay to be counted once.
		/// </summary>
		static void BackWithTheReward(Play play, string block)
		{
			// a double click is paid once
			string back = play.Do("press ClickTakeReward\npress ClickTakeReward\nwait 6.5");
			Assert.Contains("scene loaded: " + block, back);
			// The GameManager of the loaded block is tagged with the block's name plus "Obj", for
			// example "BlockAObj".
			Assert.Equal(block + "Obj", play.Get("GameManager.tag"));
		}

		/// <summary>
		/// Checks that the values AtWork saved come through the minigame; ShoulderRight, ArmLeft
		/// and LegLeft are not in the save and are expected to read 0.
		/// </summary>
		static void AssertDataKept(Play play)
		{
			Assert.Equal("Ann", play.Get("GameManager.PlayerName"));
			Assert.Equal(new[] { 2, 1, 2, 0, 0, 1, 0, 2 }, new[] { "Head", "Body", "ShoulderLeft", "ShoulderRight", "ArmLeft", "ArmRight", "LegLeft", "LegRight" }
				.Select(part => (int)play.Get("GameManager." + part + "Index")));
			Assert.Equal(2, ((int[])play.Get("GameManager.UnlockJobArchievement"))[0]);
			Assert.Equal(4, ((int[])play.Get("GameManager.UnlockItemSkillArchievement"))[2]);
		}

		[Fact]
		public void Job24_WorkDoorIsClosedAfterNoonAndWhenTooTired()
		{
			// Hour 13 is past noon, so the door only shows its message and no scene loads.
			using (Play late = AtWork("BlockA", TeacherDoor, ("Hour", 13)))
			{
				string said = late.Do("wait 1\npress ClickEnter\nwait 3");
				Assert.Contains("OverWorkText: You can only work from 6am until 12pm", said);
				Assert.DoesNotContain("scene loaded", said);
			}
			// WorkTimes 3 in the save makes the fire fighter door refuse the player as too tired.
			using (Play tired = AtWork("BlockB", FireFighterDoor, ("WorkTimes", 3)))
			{
				string said = tired.Do("wait 1\npress ClickEnter\nwait 3");
				Assert.Contains("OverWorkText: You already tired to do it. Please have some rest and come back tomorrow", said);
				Assert.DoesNotContain("scene loaded", said);
			}
		}

		[Fact]
		public void Job25_TeacherWakesHisStudentsAndIsPaidInBlockA()
		{
			using Play play = AtWork("BlockA", TeacherDoor);
			Assert.Contains("scene loaded: TeacherMinigame", EnterAndPlay(play));
			// The extra 3 seconds let the game-over panel appear after the last round.
			string lesson = WakeStudents(play) + play.Do("wait 3");
			Assert.Contains("Sleeping: Student", lesson);
			// The pattern accepts any score from 100 to 119 out of 100.
			Assert.Matches(@"ScoreUI: 1[01]\d / 100", lesson);
			Assert.Contains("GameOverTitle: Well Done", lesson);
			Assert.Contains("GameOverReward: This is your reward: / 100 Dc", lesson);

			BackWithTheReward(play, "BlockA");
			// 300 in the save plus the 100 reward gives 400, and SocialValue goes from 5 to 7.
			Assert.Equal(400, play.Get("GameManager.Money"));
			Assert.Equal(7, play.Get("GameManager.SocialValue"));
			// Slot 5 of the job achievements becomes 1 after one teacher job, and the clock moves
			// from 8 to 17.
			Assert.Equal(1, ((int[])play.Get("GameManager.UnlockJobArchievement"))[5]);
			Assert.Equal("Teacher", play.Get("GameManager.CurrJob"));
			Assert.Equal(17, play.Get("GameManager.Hour"));
			AssertDataKept(play);
		}

		[Fact]
		public void Job26_FireFighterPutsOutTheFiresAndIsPaidInBlockB()
		{
			using Play play = AtWork("BlockB", FireFighterDoor);
			Assert.Contains("scene loaded: FireFighterMinigame", EnterAndPlay(play));
			// Only the fires that are active in the hierarchy, among slots 0 to 5, are steered to.
			for (int fire = 0; fire < 6; fire++)
				if ((bool)play.Get("FireFighterMinigameScript.Fires." + fire + ".gameObject.activeInHierarchy")) PutOut(play, fire);
			string end = play.Do("wait 3");
			Assert.Contains("GameOverTitle: Good Job, Heroes", end);
			Assert.Contains("GameOverReward: This is your reward: / 120 Dc", end);

			BackWithTheReward(play, "BlockB");
			// 300 plus the 120 reward gives 420, RealisticValue goes from 4 to 6, and job
			// achievement slot 3 becomes 1.
			Assert.Equal(420, play.Get("GameManager.Money"));
			Assert.Equal(6, play.Get("GameManager.RealisticValue"));
			Assert.Equal(1, ((int[])play.Get("GameManager.UnlockJobArchievement"))[3]);
			// CurrJob becomes "Fire Fighter" even though the save held "Teacher".
			Assert.Equal("Fire Fighter", play.Get("GameManager.CurrJob"));
			AssertDataKept(play);
		}

		[Fact]
		public void TeacherLosesWithSleepingStudentsIsPaidFiftyAndTheFifthWorkUnlocksTheAchievement()
		{
			using Play play = AtWork("BlockA", TeacherDoor, ("UnlockJobArchievement5", 4), ("DoneSideStory2", 1));
			EnterAndPlay(play);
			// With no clicks for 56 seconds, the students are left sleeping until the lesson ends.
			string lesson = play.Do("wait 56");
			Assert.Contains("GameOverTitle: Need Some Improvement", lesson);
			Assert.Contains("GameOverReward: This is your reward: / 50 Dc", lesson);

			BackWithTheReward(play, "BlockA");
			// 300 plus the 50 paid for a loss gives 350.
			Assert.Equal(350, play.Get("GameManager.Money"));
			Assert.Equal(5, ((int[])play.Get("GameManager.UnlockJobArchievement"))[5]);
			Assert.Contains("ReminderText: Teacher", play.Output);
			AssertDataKept(play);
			// and the save keeps them too
			play.Do("wait 4");
			// These are read from PlayerPrefs after the 4-second wait, so they check what was
			// written to the save rather than GameManager's fields.
			Assert.Equal(2, PlayerPrefs.GetInt("HeadIndex"));
			Assert.Equal(2, PlayerPrefs.GetInt("LegRightIndex"));
			Assert.Equal(5, PlayerPrefs.GetInt("UnlockJobArchievement5"));
			Assert.Equal(4, PlayerPrefs.GetInt("UnlockItemSkillArchievement2"));
			Assert.Equal(1, PlayerPrefs.GetInt("DoneSideStory2"));
		}

		[Fact]
		public void FireFighterWithFiresLeftAtTheEndLosesAndIsPaidSixty()
		{
			using Play play = AtWork("BlockB", FireFighterDoor);
			EnterAndPlay(play);
			// Waiting 55 seconds without steering leaves the fires burning at the end.
			string end = play.Do("wait 55");
			Assert.Contains("GameOverTitle: Still not enough", end);
			Assert.Contains("GameOverReward: This is your reward: / 60 Dc", end);

			BackWithTheReward(play, "BlockB");
			Assert.Equal(360, play.Get("GameManager.Money"));
			// RealisticValue still rises from 4 to 6 on a loss.
			Assert.Equal(6, play.Get("GameManager.RealisticValue"));
		}
	}
}
